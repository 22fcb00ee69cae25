namespace EasyLinkBusiness.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Users : UOWPatternLib.EntityBase
    {

        public Users()
        {
            this.EHAClientCompanyWorkTypeMap = new HashSet<EHAClientCompanyWorkTypeMap>();
            this.EHAErrorLog = new HashSet<EHAErrorLog>();
            this.EHAJobFeedback = new HashSet<EHAJobFeedback>();
            this.EHAJobFeedback1 = new HashSet<EHAJobFeedback>();
            this.EHAJobFeedbackStatus = new HashSet<EHAJobFeedbackStatus>();
            this.EHAJobQuoteHeader = new HashSet<EHAJobQuoteHeader>();
            this.EHAJobQuoteItem = new HashSet<EHAJobQuoteItem>();
            this.EHAJobViewScheduled = new HashSet<EHAJobViewScheduled>();
            this.EHAJobViewScheduled1 = new HashSet<EHAJobViewScheduled>();
            this.EHAJobViewStatus = new HashSet<EHAJobViewStatus>();
            this.EHARelatedJobs = new HashSet<EHARelatedJobs>();
            this.EHAScriptLauncher = new HashSet<EHAScriptLauncher>();
            this.EHAToken = new HashSet<EHAToken>();
            this.EHAUserPermission = new HashSet<EHAUserPermission>();
            this.MenuEHAClientProduct = new HashSet<MenuEHAClientProduct>();
            this.Users1 = new HashSet<Users>();
            this.Users11 = new HashSet<Users>();
            this.Users12 = new HashSet<Users>();
            this.EHAUserAPI1 = new HashSet<EHAUserAPI>();
            this.MenuEHAKPI = new HashSet<MenuEHAKPI>();
            this.EHAJobCommunicationQueue = new HashSet<EHAJobCommunicationQueue>();
            this.EHAJobIncidentProduct = new HashSet<EHAJobIncidentProduct>();
            this.MenuEHALostReason = new HashSet<MenuEHALostReason>();
            this.MenuDALDEFENProductTriageFeeConfig = new HashSet<MenuDALDEFENProductTriageFeeConfig>();
            this.EHANetworkLog = new HashSet<EHANetworkLog>();
            this.EHAZoneETA = new HashSet<EHAZoneETA>();
            this.EHAZoneETA1 = new HashSet<EHAZoneETA>();
            this.EHAInterestingThingsLog = new HashSet<EHAInterestingThingsLog>();
            this.EHASystemTask = new HashSet<EHASystemTask>();
            this.EHASubscriptionUser = new HashSet<EHASubscriptionUser>();
            this.EHASubscriptionUser1 = new HashSet<EHASubscriptionUser>();
            this.EHAProductCancellationRule = new HashSet<EHAProductCancellationRule>();
            this.EHAProductCancellationRule1 = new HashSet<EHAProductCancellationRule>();
            this.EHAProductCancellationRuleCompletionCode = new HashSet<EHAProductCancellationRuleCompletionCode>();
            this.EHAUserPermissionHistory = new HashSet<EHAUserPermissionHistory>();
            this.EHAUserPermissionHistory1 = new HashSet<EHAUserPermissionHistory>();
            this.EHASuburbCategory = new HashSet<EHASuburbCategory>();
            this.MenuDALDEFENSuburbCategoryType = new HashSet<MenuDALDEFENSuburbCategoryType>();
            this.EHASuburb = new HashSet<EHASuburb>();
            this.EHAAllocationWorkbook = new HashSet<EHAAllocationWorkbook>();
            this.EHAAllocationWorkbook1 = new HashSet<EHAAllocationWorkbook>();
            this.EHATradeJobTypeGroup = new HashSet<EHATradeJobTypeGroup>();
            this.MenuEHATrade = new HashSet<MenuEHATrade>();
            this.EHAJobViewSignature = new HashSet<EHAJobViewSignature>();
            this.EHANoteStore = new HashSet<EHANoteStore>();
            this.EHAJobTracking = new HashSet<EHAJobTracking>();
            this.EHASearchOverride = new HashSet<EHASearchOverride>();
            this.MenuDALDEFENSearchOverrideType = new HashSet<MenuDALDEFENSearchOverrideType>();
            this.EHATimeslot = new HashSet<EHATimeslot>();
            this.MenuEHAClientProductType = new HashSet<MenuEHAClientProductType>();
            this.MenuEHAHomeScheduledPriceType = new HashSet<MenuEHAHomeScheduledPriceType>();
            this.MenuEHAJobRelationshipType = new HashSet<MenuEHAJobRelationshipType>();
        }
    	
        public int ID { get { return _ID; } set { _ID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Int32 _ID;

        public string UserID { get { return _UserID; } set { _UserID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _UserID;

        public string Password { get { return _Password; } set { _Password = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Password;

        public string Salutation { get { return _Salutation; } set { _Salutation = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Salutation;

        public string FirstName { get { return _FirstName; } set { _FirstName = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _FirstName;

        public string LastName { get { return _LastName; } set { _LastName = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _LastName;

        public string Title { get { return _Title; } set { _Title = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Title;

        public string StreetNumber { get { return _StreetNumber; } set { _StreetNumber = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _StreetNumber;

        public string StreetName { get { return _StreetName; } set { _StreetName = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _StreetName;

        public string StreetType { get { return _StreetType; } set { _StreetType = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _StreetType;

        public string Suburb { get { return _Suburb; } set { _Suburb = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Suburb;

        public string City { get { return _City; } set { _City = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _City;

        public string State { get { return _State; } set { _State = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _State;

        public string PostCode { get { return _PostCode; } set { _PostCode = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _PostCode;

        public string Country { get { return _Country; } set { _Country = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Country;

        public string PhoneInt { get { return _PhoneInt; } set { _PhoneInt = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _PhoneInt;

        public string PhoneStd { get { return _PhoneStd; } set { _PhoneStd = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _PhoneStd;

        public string Phone { get { return _Phone; } set { _Phone = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Phone;

        public Nullable<int> Extn { get { return _Extn; } set { _Extn = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Int32> _Extn;

        public string Phone2Int { get { return _Phone2Int; } set { _Phone2Int = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Phone2Int;

        public string Phone2Std { get { return _Phone2Std; } set { _Phone2Std = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Phone2Std;

        public string Phone2 { get { return _Phone2; } set { _Phone2 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Phone2;

        public string FaxInt { get { return _FaxInt; } set { _FaxInt = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _FaxInt;

        public string FaxStd { get { return _FaxStd; } set { _FaxStd = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _FaxStd;

        public string Fax { get { return _Fax; } set { _Fax = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Fax;

        public string MobileInt { get { return _MobileInt; } set { _MobileInt = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _MobileInt;

        public string MobileStd { get { return _MobileStd; } set { _MobileStd = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _MobileStd;

        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Mobile;

        public string Email { get { return _Email; } set { _Email = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Email;

        public string Company { get { return _Company; } set { _Company = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Company;

        public Nullable<bool> TermsAccepted { get { return _TermsAccepted; } set { _TermsAccepted = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Boolean> _TermsAccepted;

        public Nullable<bool> Status { get { return _Status; } set { _Status = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Boolean> _Status;

        public Nullable<byte> Available { get { return _Available; } set { _Available = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Byte> _Available;

        public Nullable<int> AddedByID { get { return _AddedByID; } set { _AddedByID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Int32> _AddedByID;

        public Nullable<System.DateTime> AddedDate { get { return _AddedDate; } set { _AddedDate = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.DateTime> _AddedDate;

        public Nullable<int> ModifiedByID { get { return _ModifiedByID; } set { _ModifiedByID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Int32> _ModifiedByID;

        public Nullable<System.DateTime> ModifiedDate { get { return _ModifiedDate; } set { _ModifiedDate = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.DateTime> _ModifiedDate;

        public Nullable<int> RemovedByID { get { return _RemovedByID; } set { _RemovedByID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Int32> _RemovedByID;

        public Nullable<System.DateTime> RemovedDate { get { return _RemovedDate; } set { _RemovedDate = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.DateTime> _RemovedDate;

        public Nullable<int> VendorID { get { return _VendorID; } set { _VendorID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Int32> _VendorID;

        public Nullable<int> ClientCompanyID { get { return _ClientCompanyID; } set { _ClientCompanyID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Int32> _ClientCompanyID;

        public Nullable<byte> ManagementOnCall { get { return _ManagementOnCall; } set { _ManagementOnCall = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Byte> _ManagementOnCall;

        public string Salt { get { return _Salt; } set { _Salt = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _Salt;

        public Nullable<System.DateTime> LastLoggedIn { get { return _LastLoggedIn; } set { _LastLoggedIn = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.DateTime> _LastLoggedIn;

        public Nullable<System.DateTime> LastLoggedInIpad { get { return _LastLoggedInIpad; } set { _LastLoggedInIpad = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.DateTime> _LastLoggedInIpad;

        public Nullable<bool> DesignatedVendor { get { return _DesignatedVendor; } set { _DesignatedVendor = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.Boolean> _DesignatedVendor;

        public Nullable<System.DateTime> PasswordChangeDue { get { return _PasswordChangeDue; } set { _PasswordChangeDue = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.DateTime> _PasswordChangeDue;

        public string ForgotPasswordToken { get { return _ForgotPasswordToken; } set { _ForgotPasswordToken = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _ForgotPasswordToken;

        public Nullable<System.DateTime> ForgotTokenExpiry { get { return _ForgotTokenExpiry; } set { _ForgotTokenExpiry = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Nullable<System.DateTime> _ForgotTokenExpiry;

        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.String _ExternalID;

        public bool ImageClearedForRelease { get { return _ImageClearedForRelease; } set { _ImageClearedForRelease = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Boolean _ImageClearedForRelease;

        public virtual System.Collections.Generic.HashSet<EHAClientCompanyWorkTypeMap> EHAClientCompanyWorkTypeMap { get { return _EHAClientCompanyWorkTypeMap; } set { _EHAClientCompanyWorkTypeMap = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAClientCompanyWorkTypeMap> _EHAClientCompanyWorkTypeMap;

        public virtual System.Collections.Generic.HashSet<EHAErrorLog> EHAErrorLog { get { return _EHAErrorLog; } set { _EHAErrorLog = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAErrorLog> _EHAErrorLog;

        public virtual System.Collections.Generic.HashSet<EHAJobFeedback> EHAJobFeedback { get { return _EHAJobFeedback; } set { _EHAJobFeedback = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobFeedback> _EHAJobFeedback;

        public virtual System.Collections.Generic.HashSet<EHAJobFeedback> EHAJobFeedback1 { get { return _EHAJobFeedback1; } set { _EHAJobFeedback1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobFeedback> _EHAJobFeedback1;

        public virtual System.Collections.Generic.HashSet<EHAJobFeedbackStatus> EHAJobFeedbackStatus { get { return _EHAJobFeedbackStatus; } set { _EHAJobFeedbackStatus = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobFeedbackStatus> _EHAJobFeedbackStatus;

        public virtual System.Collections.Generic.HashSet<EHAJobQuoteHeader> EHAJobQuoteHeader { get { return _EHAJobQuoteHeader; } set { _EHAJobQuoteHeader = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobQuoteHeader> _EHAJobQuoteHeader;

        public virtual System.Collections.Generic.HashSet<EHAJobQuoteItem> EHAJobQuoteItem { get { return _EHAJobQuoteItem; } set { _EHAJobQuoteItem = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobQuoteItem> _EHAJobQuoteItem;

        public virtual System.Collections.Generic.HashSet<EHAJobViewScheduled> EHAJobViewScheduled { get { return _EHAJobViewScheduled; } set { _EHAJobViewScheduled = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobViewScheduled> _EHAJobViewScheduled;

        public virtual System.Collections.Generic.HashSet<EHAJobViewScheduled> EHAJobViewScheduled1 { get { return _EHAJobViewScheduled1; } set { _EHAJobViewScheduled1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobViewScheduled> _EHAJobViewScheduled1;

        public virtual System.Collections.Generic.HashSet<EHAJobViewStatus> EHAJobViewStatus { get { return _EHAJobViewStatus; } set { _EHAJobViewStatus = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobViewStatus> _EHAJobViewStatus;

        public virtual System.Collections.Generic.HashSet<EHARelatedJobs> EHARelatedJobs { get { return _EHARelatedJobs; } set { _EHARelatedJobs = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHARelatedJobs> _EHARelatedJobs;

        public virtual System.Collections.Generic.HashSet<EHAScriptLauncher> EHAScriptLauncher { get { return _EHAScriptLauncher; } set { _EHAScriptLauncher = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAScriptLauncher> _EHAScriptLauncher;

        public virtual System.Collections.Generic.HashSet<EHAToken> EHAToken { get { return _EHAToken; } set { _EHAToken = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAToken> _EHAToken;

        public virtual System.Collections.Generic.HashSet<EHAUserPermission> EHAUserPermission { get { return _EHAUserPermission; } set { _EHAUserPermission = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAUserPermission> _EHAUserPermission;

        public virtual System.Collections.Generic.HashSet<MenuEHAClientProduct> MenuEHAClientProduct { get { return _MenuEHAClientProduct; } set { _MenuEHAClientProduct = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAClientProduct> _MenuEHAClientProduct;

        public virtual System.Collections.Generic.HashSet<Users> Users1 { get { return _Users1; } set { _Users1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<Users> _Users1;

        public virtual Users Users2 { get { return _Users2; } set { _Users2 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users2;

        public virtual System.Collections.Generic.HashSet<Users> Users11 { get { return _Users11; } set { _Users11 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<Users> _Users11;

        public virtual Users Users3 { get { return _Users3; } set { _Users3 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users3;

        public virtual System.Collections.Generic.HashSet<Users> Users12 { get { return _Users12; } set { _Users12 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<Users> _Users12;

        public virtual Users Users4 { get { return _Users4; } set { _Users4 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users4;

        public virtual EHAUserAPI EHAUserAPI { get { return _EHAUserAPI; } set { _EHAUserAPI = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private EHAUserAPI _EHAUserAPI;

        public virtual System.Collections.Generic.HashSet<EHAUserAPI> EHAUserAPI1 { get { return _EHAUserAPI1; } set { _EHAUserAPI1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAUserAPI> _EHAUserAPI1;

        public virtual System.Collections.Generic.HashSet<MenuEHAKPI> MenuEHAKPI { get { return _MenuEHAKPI; } set { _MenuEHAKPI = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAKPI> _MenuEHAKPI;

        public virtual System.Collections.Generic.HashSet<EHAJobCommunicationQueue> EHAJobCommunicationQueue { get { return _EHAJobCommunicationQueue; } set { _EHAJobCommunicationQueue = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobCommunicationQueue> _EHAJobCommunicationQueue;

        public virtual System.Collections.Generic.HashSet<EHAJobIncidentProduct> EHAJobIncidentProduct { get { return _EHAJobIncidentProduct; } set { _EHAJobIncidentProduct = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobIncidentProduct> _EHAJobIncidentProduct;

        public virtual System.Collections.Generic.HashSet<MenuEHALostReason> MenuEHALostReason { get { return _MenuEHALostReason; } set { _MenuEHALostReason = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHALostReason> _MenuEHALostReason;

        public virtual System.Collections.Generic.HashSet<MenuDALDEFENProductTriageFeeConfig> MenuDALDEFENProductTriageFeeConfig { get { return _MenuEHAProductTriageFeeConfig; } set { _MenuEHAProductTriageFeeConfig = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuDALDEFENProductTriageFeeConfig> _MenuEHAProductTriageFeeConfig;

        public virtual System.Collections.Generic.HashSet<EHANetworkLog> EHANetworkLog { get { return _EHANetworkLog; } set { _EHANetworkLog = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHANetworkLog> _EHANetworkLog;

        public virtual System.Collections.Generic.HashSet<EHAZoneETA> EHAZoneETA { get { return _EHAZoneETA; } set { _EHAZoneETA = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAZoneETA> _EHAZoneETA;

        public virtual System.Collections.Generic.HashSet<EHAZoneETA> EHAZoneETA1 { get { return _EHAZoneETA1; } set { _EHAZoneETA1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAZoneETA> _EHAZoneETA1;

        public virtual System.Collections.Generic.HashSet<EHAInterestingThingsLog> EHAInterestingThingsLog { get { return _EHAInterestingThingsLog; } set { _EHAInterestingThingsLog = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAInterestingThingsLog> _EHAInterestingThingsLog;

        public virtual System.Collections.Generic.HashSet<EHASystemTask> EHASystemTask { get { return _EHASystemTask; } set { _EHASystemTask = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHASystemTask> _EHASystemTask;

        public virtual System.Collections.Generic.HashSet<EHASubscriptionUser> EHASubscriptionUser { get { return _EHASubscriptionUser; } set { _EHASubscriptionUser = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHASubscriptionUser> _EHASubscriptionUser;

        public virtual System.Collections.Generic.HashSet<EHASubscriptionUser> EHASubscriptionUser1 { get { return _EHASubscriptionUser1; } set { _EHASubscriptionUser1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHASubscriptionUser> _EHASubscriptionUser1;

        public virtual System.Collections.Generic.HashSet<EHAProductCancellationRule> EHAProductCancellationRule { get { return _EHAProductCancellationRule; } set { _EHAProductCancellationRule = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAProductCancellationRule> _EHAProductCancellationRule;

        public virtual System.Collections.Generic.HashSet<EHAProductCancellationRule> EHAProductCancellationRule1 { get { return _EHAProductCancellationRule1; } set { _EHAProductCancellationRule1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAProductCancellationRule> _EHAProductCancellationRule1;

        public virtual System.Collections.Generic.HashSet<EHAProductCancellationRuleCompletionCode> EHAProductCancellationRuleCompletionCode { get { return _EHAProductCancellationRuleCompletionCode; } set { _EHAProductCancellationRuleCompletionCode = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAProductCancellationRuleCompletionCode> _EHAProductCancellationRuleCompletionCode;

        public virtual System.Collections.Generic.HashSet<EHAUserPermissionHistory> EHAUserPermissionHistory { get { return _EHAUserPermissionHistory; } set { _EHAUserPermissionHistory = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAUserPermissionHistory> _EHAUserPermissionHistory;

        public virtual System.Collections.Generic.HashSet<EHAUserPermissionHistory> EHAUserPermissionHistory1 { get { return _EHAUserPermissionHistory1; } set { _EHAUserPermissionHistory1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAUserPermissionHistory> _EHAUserPermissionHistory1;

        public virtual System.Collections.Generic.HashSet<EHASuburbCategory> EHASuburbCategory { get { return _EHASuburbCategory; } set { _EHASuburbCategory = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHASuburbCategory> _EHASuburbCategory;

        public virtual System.Collections.Generic.HashSet<MenuDALDEFENSuburbCategoryType> MenuDALDEFENSuburbCategoryType { get { return _MenuEHASuburbCategoryType; } set { _MenuEHASuburbCategoryType = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuDALDEFENSuburbCategoryType> _MenuEHASuburbCategoryType;

        public virtual System.Collections.Generic.HashSet<EHASuburb> EHASuburb { get { return _EHASuburb; } set { _EHASuburb = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHASuburb> _EHASuburb;

        public virtual System.Collections.Generic.HashSet<EHAAllocationWorkbook> EHAAllocationWorkbook { get { return _EHAAllocationWorkbook; } set { _EHAAllocationWorkbook = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAAllocationWorkbook> _EHAAllocationWorkbook;

        public virtual System.Collections.Generic.HashSet<EHAAllocationWorkbook> EHAAllocationWorkbook1 { get { return _EHAAllocationWorkbook1; } set { _EHAAllocationWorkbook1 = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAAllocationWorkbook> _EHAAllocationWorkbook1;

        public virtual System.Collections.Generic.HashSet<EHATradeJobTypeGroup> EHATradeJobTypeGroup { get { return _EHATradeJobTypeGroup; } set { _EHATradeJobTypeGroup = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHATradeJobTypeGroup> _EHATradeJobTypeGroup;

        public virtual System.Collections.Generic.HashSet<MenuEHATrade> MenuEHATrade { get { return _MenuEHATrade; } set { _MenuEHATrade = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHATrade> _MenuEHATrade;

        public virtual System.Collections.Generic.HashSet<EHAJobViewSignature> EHAJobViewSignature { get { return _EHAJobViewSignature; } set { _EHAJobViewSignature = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobViewSignature> _EHAJobViewSignature;

        public virtual EHAVendorUser EHAVendorUser { get { return _EHAVendorUser; } set { _EHAVendorUser = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private EHAVendorUser _EHAVendorUser;

        public virtual System.Collections.Generic.HashSet<EHANoteStore> EHANoteStore { get { return _EHANoteStore; } set { _EHANoteStore = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHANoteStore> _EHANoteStore;

        public virtual System.Collections.Generic.HashSet<EHAJobTracking> EHAJobTracking { get { return _EHAJobTracking; } set { _EHAJobTracking = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobTracking> _EHAJobTracking;

        public virtual System.Collections.Generic.HashSet<EHASearchOverride> EHASearchOverride { get { return _EHASearchOverride; } set { _EHASearchOverride = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHASearchOverride> _EHASearchOverride;

        public virtual System.Collections.Generic.HashSet<MenuDALDEFENSearchOverrideType> MenuDALDEFENSearchOverrideType { get { return _MenuEHASearchOverrideType; } set { _MenuEHASearchOverrideType = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuDALDEFENSearchOverrideType> _MenuEHASearchOverrideType;

        public virtual System.Collections.Generic.HashSet<EHATimeslot> EHATimeslot { get { return _EHATimeslot; } set { _EHATimeslot = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHATimeslot> _EHATimeslot;

        public virtual System.Collections.Generic.HashSet<MenuEHAClientProductType> MenuEHAClientProductType { get { return _MenuEHAClientProductType; } set { _MenuEHAClientProductType = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAClientProductType> _MenuEHAClientProductType;

        public virtual System.Collections.Generic.HashSet<MenuEHAHomeScheduledPriceType> MenuEHAHomeScheduledPriceType { get { return _MenuEHAHomeScheduledPriceType; } set { _MenuEHAHomeScheduledPriceType = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAHomeScheduledPriceType> _MenuEHAHomeScheduledPriceType;

        public virtual System.Collections.Generic.HashSet<MenuEHAJobRelationshipType> MenuEHAJobRelationshipType { get { return _MenuEHAJobRelationshipType; } set { _MenuEHAJobRelationshipType = value; } }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAJobRelationshipType> _MenuEHAJobRelationshipType;

    }
}
