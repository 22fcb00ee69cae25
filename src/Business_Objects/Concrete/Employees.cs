using System;
using System.Collections.Generic;

using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class Employees : EntityBase
    {
        #region private fields
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _RecordID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FirstName;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _LastName;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Salutation;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _LoginName;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Initials;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Password;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _UserAccessLevel;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _AccessLevelDescription;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _BillingClass;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _BudgetCode;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Classification;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Assistant;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Role;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Company;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompEmployedBy;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Prefix;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Manager;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _StartDate;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _CreateDateTime;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _RoleChangeDate;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CreatedBy;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _HourlyRate;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _StdHours;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _TerminationDate;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _LastUpdatedBy;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteAddress;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Ext;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _WorkPhone;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Fax;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Mobile;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Email;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ScreensView;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ScreensReadOnly;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchProjectID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchPrefix;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchCompanyID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchAddress;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchPolicyNo;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchType;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchStatus;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchSubStatus;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchAdjRef;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchManager;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchClaimNo;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchSupervisor1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchSupervisor2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchCoordinator;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchEstimator;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchInsuranceCo;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchAdjuster;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchDivision;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SchClientSurname;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _PONumber;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Photo;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _LoggedIn;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _LoggedInDateTime;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _TerminateSession;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _CarmFullAccess;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _MonthlyInvKPI;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Mon;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Tue;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Wed;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Thu;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Fri;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Sat;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Sun;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] _Signature;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SortBy;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _TreeViewSearchMode;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _Attendance;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _DefaultView;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] _SignatureWeb;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Website;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _RoleID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _RoleLevelID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _DashboardDefault;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StreetNumber;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StreetName;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _StreetTypeID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _SuburbID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _CityID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _StateID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _CountryID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PostCode;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _LocationLatitude;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _LocationLongitude;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _VendorID;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _rowguid;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _AutoPay;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientCompanyHourlyRate> _ClientCompanyHourlyRate;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientCompanyInternalCompany> _ClientCompanyInternalCompany;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientCompanyJobType> _ClientCompanyJobType;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientCompanyFee> _ClientCompanyFee;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MenuJobTypeGroup> _MenuJobTypeGroup;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<SingleUseLoginTokens> _SingleUseLoginTokens;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<VendorAvailable> _VendorAvailable;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<VendorCompany> _VendorCompany;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<VendorNote> _VendorNote;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<Company> _Company1;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<Company> _Company2;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<CompanyLogos> _CompanyLogos;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<VendorJobType> _VendorJobType;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<VendorSuburb> _VendorSuburb;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private VendorCompany _VendorCompany1;


        #endregion
                 

        public Employees()
        {
            this.ClientCompanyHourlyRate = new HashSet<ClientCompanyHourlyRate>();
            this.ClientCompanyInternalCompany = new HashSet<ClientCompanyInternalCompany>();
            this.ClientCompanyJobType = new HashSet<ClientCompanyJobType>();
            this.ClientCompanyFee = new HashSet<ClientCompanyFee>();
            this.MenuJobTypeGroup = new HashSet<MenuJobTypeGroup>();
            this.SingleUseLoginTokens = new HashSet<SingleUseLoginTokens>();
            this.VendorAvailable = new HashSet<VendorAvailable>();
            this.VendorCompany = new HashSet<VendorCompany>();
            this.VendorNote = new HashSet<VendorNote>();
            this.Company1 = new HashSet<Company>();
            this.Company2 = new HashSet<Company>();
            this.CompanyLogos = new HashSet<CompanyLogos>();
            this.VendorJobType = new HashSet<VendorJobType>();
            this.VendorSuburb = new HashSet<VendorSuburb>();
        }
    

        #region Public properties

        public int RecordID
        {
            get
            {
                return _RecordID;
            }
            set
            {			
                _RecordID = value;		
            }
        }

        public string FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {			
                _FirstName = value;		
            }
        }

        public string LastName
        {
            get
            {
                return _LastName;
            }
            set
            {			
                _LastName = value;		
            }
        }

        public string Salutation
        {
            get
            {
                return _Salutation;
            }
            set
            {			
                _Salutation = value;		
            }
        }

        public string LoginName
        {
            get
            {
                return _LoginName;
            }
            set
            {			
                _LoginName = value;		
            }
        }

        public string Initials
        {
            get
            {
                return _Initials;
            }
            set
            {			
                _Initials = value;		
            }
        }

        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {			
                _Password = value;		
            }
        }

        public Nullable<decimal> UserAccessLevel
        {
            get
            {
                return _UserAccessLevel;
            }
            set
            {			
                _UserAccessLevel = value;		
            }
        }

        public string AccessLevelDescription
        {
            get
            {
                return _AccessLevelDescription;
            }
            set
            {			
                _AccessLevelDescription = value;		
            }
        }

        public string BillingClass
        {
            get
            {
                return _BillingClass;
            }
            set
            {			
                _BillingClass = value;		
            }
        }

        public string BudgetCode
        {
            get
            {
                return _BudgetCode;
            }
            set
            {			
                _BudgetCode = value;		
            }
        }

        public string Classification
        {
            get
            {
                return _Classification;
            }
            set
            {			
                _Classification = value;		
            }
        }

        public string Assistant
        {
            get
            {
                return _Assistant;
            }
            set
            {			
                _Assistant = value;		
            }
        }

        public string Role
        {
            get
            {
                return _Role;
            }
            set
            {			
                _Role = value;		
            }
        }

        public string Company
        {
            get
            {
                return _Company;
            }
            set
            {			
                _Company = value;		
            }
        }

        public string CompEmployedBy
        {
            get
            {
                return _CompEmployedBy;
            }
            set
            {			
                _CompEmployedBy = value;		
            }
        }

        public string Prefix
        {
            get
            {
                return _Prefix;
            }
            set
            {			
                _Prefix = value;		
            }
        }

        public string Manager
        {
            get
            {
                return _Manager;
            }
            set
            {			
                _Manager = value;		
            }
        }

        public Nullable<System.DateTime> StartDate
        {
            get
            {
                return _StartDate;
            }
            set
            {			
                _StartDate = value;		
            }
        }

        public Nullable<System.DateTime> CreateDateTime
        {
            get
            {
                return _CreateDateTime;
            }
            set
            {			
                _CreateDateTime = value;		
            }
        }

        public Nullable<System.DateTime> RoleChangeDate
        {
            get
            {
                return _RoleChangeDate;
            }
            set
            {			
                _RoleChangeDate = value;		
            }
        }

        public string CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {			
                _CreatedBy = value;		
            }
        }

        public Nullable<decimal> HourlyRate
        {
            get
            {
                return _HourlyRate;
            }
            set
            {			
                _HourlyRate = value;		
            }
        }

        public Nullable<decimal> StdHours
        {
            get
            {
                return _StdHours;
            }
            set
            {			
                _StdHours = value;		
            }
        }

        public Nullable<System.DateTime> TerminationDate
        {
            get
            {
                return _TerminationDate;
            }
            set
            {			
                _TerminationDate = value;		
            }
        }

        public string LastUpdatedBy
        {
            get
            {
                return _LastUpdatedBy;
            }
            set
            {			
                _LastUpdatedBy = value;		
            }
        }

        public string SiteAddress
        {
            get
            {
                return _SiteAddress;
            }
            set
            {			
                _SiteAddress = value;		
            }
        }

        public string Ext
        {
            get
            {
                return _Ext;
            }
            set
            {			
                _Ext = value;		
            }
        }

        public string WorkPhone
        {
            get
            {
                return _WorkPhone;
            }
            set
            {			
                _WorkPhone = value;		
            }
        }

        public string Fax
        {
            get
            {
                return _Fax;
            }
            set
            {			
                _Fax = value;		
            }
        }

        public string Mobile
        {
            get
            {
                return _Mobile;
            }
            set
            {			
                _Mobile = value;		
            }
        }

        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {			
                _Email = value;		
            }
        }

        public string ScreensView
        {
            get
            {
                return _ScreensView;
            }
            set
            {			
                _ScreensView = value;		
            }
        }

        public string ScreensReadOnly
        {
            get
            {
                return _ScreensReadOnly;
            }
            set
            {			
                _ScreensReadOnly = value;		
            }
        }

        public string SchProjectID
        {
            get
            {
                return _SchProjectID;
            }
            set
            {			
                _SchProjectID = value;		
            }
        }

        public string SchPrefix
        {
            get
            {
                return _SchPrefix;
            }
            set
            {			
                _SchPrefix = value;		
            }
        }

        public string SchCompanyID
        {
            get
            {
                return _SchCompanyID;
            }
            set
            {			
                _SchCompanyID = value;		
            }
        }

        public string SchAddress
        {
            get
            {
                return _SchAddress;
            }
            set
            {			
                _SchAddress = value;		
            }
        }

        public string SchPolicyNo
        {
            get
            {
                return _SchPolicyNo;
            }
            set
            {			
                _SchPolicyNo = value;		
            }
        }

        public string SchType
        {
            get
            {
                return _SchType;
            }
            set
            {			
                _SchType = value;		
            }
        }

        public string SchStatus
        {
            get
            {
                return _SchStatus;
            }
            set
            {			
                _SchStatus = value;		
            }
        }

        public string SchSubStatus
        {
            get
            {
                return _SchSubStatus;
            }
            set
            {			
                _SchSubStatus = value;		
            }
        }

        public string SchAdjRef
        {
            get
            {
                return _SchAdjRef;
            }
            set
            {			
                _SchAdjRef = value;		
            }
        }

        public string SchManager
        {
            get
            {
                return _SchManager;
            }
            set
            {			
                _SchManager = value;		
            }
        }

        public string SchClaimNo
        {
            get
            {
                return _SchClaimNo;
            }
            set
            {			
                _SchClaimNo = value;		
            }
        }

        public string SchSupervisor1
        {
            get
            {
                return _SchSupervisor1;
            }
            set
            {			
                _SchSupervisor1 = value;		
            }
        }

        public string SchSupervisor2
        {
            get
            {
                return _SchSupervisor2;
            }
            set
            {			
                _SchSupervisor2 = value;		
            }
        }

        public string SchCoordinator
        {
            get
            {
                return _SchCoordinator;
            }
            set
            {			
                _SchCoordinator = value;		
            }
        }

        public string SchEstimator
        {
            get
            {
                return _SchEstimator;
            }
            set
            {			
                _SchEstimator = value;		
            }
        }

        public string SchInsuranceCo
        {
            get
            {
                return _SchInsuranceCo;
            }
            set
            {			
                _SchInsuranceCo = value;		
            }
        }

        public string SchAdjuster
        {
            get
            {
                return _SchAdjuster;
            }
            set
            {			
                _SchAdjuster = value;		
            }
        }

        public string SchDivision
        {
            get
            {
                return _SchDivision;
            }
            set
            {			
                _SchDivision = value;		
            }
        }

        public string SchClientSurname
        {
            get
            {
                return _SchClientSurname;
            }
            set
            {			
                _SchClientSurname = value;		
            }
        }

        public Nullable<int> PONumber
        {
            get
            {
                return _PONumber;
            }
            set
            {			
                _PONumber = value;		
            }
        }

        public string Photo
        {
            get
            {
                return _Photo;
            }
            set
            {			
                _Photo = value;		
            }
        }

        public bool LoggedIn
        {
            get
            {
                return _LoggedIn;
            }
            set
            {			
                _LoggedIn = value;		
            }
        }

        public Nullable<System.DateTime> LoggedInDateTime
        {
            get
            {
                return _LoggedInDateTime;
            }
            set
            {			
                _LoggedInDateTime = value;		
            }
        }

        public bool TerminateSession
        {
            get
            {
                return _TerminateSession;
            }
            set
            {			
                _TerminateSession = value;		
            }
        }

        public bool CarmFullAccess
        {
            get
            {
                return _CarmFullAccess;
            }
            set
            {			
                _CarmFullAccess = value;		
            }
        }

        public Nullable<decimal> MonthlyInvKPI
        {
            get
            {
                return _MonthlyInvKPI;
            }
            set
            {			
                _MonthlyInvKPI = value;		
            }
        }

        public Nullable<decimal> Mon
        {
            get
            {
                return _Mon;
            }
            set
            {			
                _Mon = value;		
            }
        }

        public Nullable<decimal> Tue
        {
            get
            {
                return _Tue;
            }
            set
            {			
                _Tue = value;		
            }
        }

        public Nullable<decimal> Wed
        {
            get
            {
                return _Wed;
            }
            set
            {			
                _Wed = value;		
            }
        }

        public Nullable<decimal> Thu
        {
            get
            {
                return _Thu;
            }
            set
            {			
                _Thu = value;		
            }
        }

        public Nullable<decimal> Fri
        {
            get
            {
                return _Fri;
            }
            set
            {			
                _Fri = value;		
            }
        }

        public Nullable<decimal> Sat
        {
            get
            {
                return _Sat;
            }
            set
            {			
                _Sat = value;		
            }
        }

        public Nullable<decimal> Sun
        {
            get
            {
                return _Sun;
            }
            set
            {			
                _Sun = value;		
            }
        }

        public byte[] Signature
        {
            get
            {
                return _Signature;
            }
            set
            {			
                _Signature = value;		
            }
        }

        public string SortBy
        {
            get
            {
                return _SortBy;
            }
            set
            {			
                _SortBy = value;		
            }
        }

        public bool TreeViewSearchMode
        {
            get
            {
                return _TreeViewSearchMode;
            }
            set
            {			
                _TreeViewSearchMode = value;		
            }
        }

        public Nullable<int> Attendance
        {
            get
            {
                return _Attendance;
            }
            set
            {			
                _Attendance = value;		
            }
        }

        public bool Status
        {
            get
            {
                return _Status;
            }
            set
            {			
                _Status = value;		
            }
        }

        public Nullable<int> DefaultView
        {
            get
            {
                return _DefaultView;
            }
            set
            {			
                _DefaultView = value;		
            }
        }

        public byte[] SignatureWeb
        {
            get
            {
                return _SignatureWeb;
            }
            set
            {			
                _SignatureWeb = value;		
            }
        }

        public string Website
        {
            get
            {
                return _Website;
            }
            set
            {			
                _Website = value;		
            }
        }

        public Nullable<int> RoleID
        {
            get
            {
                return _RoleID;
            }
            set
            {			
                _RoleID = value;		
            }
        }

        public Nullable<int> RoleLevelID
        {
            get
            {
                return _RoleLevelID;
            }
            set
            {			
                _RoleLevelID = value;		
            }
        }

        public Nullable<int> DashboardDefault
        {
            get
            {
                return _DashboardDefault;
            }
            set
            {			
                _DashboardDefault = value;		
            }
        }

        public string StreetNumber
        {
            get
            {
                return _StreetNumber;
            }
            set
            {			
                _StreetNumber = value;		
            }
        }

        public string StreetName
        {
            get
            {
                return _StreetName;
            }
            set
            {			
                _StreetName = value;		
            }
        }

        public Nullable<int> StreetTypeID
        {
            get
            {
                return _StreetTypeID;
            }
            set
            {			
                _StreetTypeID = value;		
            }
        }

        public Nullable<int> SuburbID
        {
            get
            {
                return _SuburbID;
            }
            set
            {			
                _SuburbID = value;		
            }
        }

        public Nullable<int> CityID
        {
            get
            {
                return _CityID;
            }
            set
            {			
                _CityID = value;		
            }
        }

        public Nullable<int> StateID
        {
            get
            {
                return _StateID;
            }
            set
            {			
                _StateID = value;		
            }
        }

        public Nullable<int> CountryID
        {
            get
            {
                return _CountryID;
            }
            set
            {			
                _CountryID = value;		
            }
        }

        public string PostCode
        {
            get
            {
                return _PostCode;
            }
            set
            {			
                _PostCode = value;		
            }
        }

        public Nullable<decimal> LocationLatitude
        {
            get
            {
                return _LocationLatitude;
            }
            set
            {			
                _LocationLatitude = value;		
            }
        }

        public Nullable<decimal> LocationLongitude
        {
            get
            {
                return _LocationLongitude;
            }
            set
            {			
                _LocationLongitude = value;		
            }
        }

        public Nullable<int> VendorID
        {
            get
            {
                return _VendorID;
            }
            set
            {			
                _VendorID = value;		
            }
        }

        public System.Guid rowguid
        {
            get
            {
                return _rowguid;
            }
            set
            {			
                _rowguid = value;		
            }
        }

        public bool AutoPay
        {
            get
            {
                return _AutoPay;
            }
            set
            {			
                _AutoPay = value;		
            }
        }

        public virtual HashSet<ClientCompanyHourlyRate> ClientCompanyHourlyRate
        {
            get
            {
                return _ClientCompanyHourlyRate;
            }
            set
            {			
                _ClientCompanyHourlyRate = value;		
            }
        }

        public virtual HashSet<ClientCompanyInternalCompany> ClientCompanyInternalCompany
        {
            get
            {
                return _ClientCompanyInternalCompany;
            }
            set
            {			
                _ClientCompanyInternalCompany = value;		
            }
        }

        public virtual HashSet<ClientCompanyJobType> ClientCompanyJobType
        {
            get
            {
                return _ClientCompanyJobType;
            }
            set
            {			
                _ClientCompanyJobType = value;		
            }
        }

        public virtual HashSet<ClientCompanyFee> ClientCompanyFee
        {
            get
            {
                return _ClientCompanyFee;
            }
            set
            {			
                _ClientCompanyFee = value;		
            }
        }

        public virtual HashSet<MenuJobTypeGroup> MenuJobTypeGroup
        {
            get
            {
                return _MenuJobTypeGroup;
            }
            set
            {			
                _MenuJobTypeGroup = value;		
            }
        }

        public virtual HashSet<SingleUseLoginTokens> SingleUseLoginTokens
        {
            get
            {
                return _SingleUseLoginTokens;
            }
            set
            {			
                _SingleUseLoginTokens = value;		
            }
        }

        public virtual HashSet<VendorAvailable> VendorAvailable
        {
            get
            {
                return _VendorAvailable;
            }
            set
            {			
                _VendorAvailable = value;		
            }
        }

        public virtual HashSet<VendorCompany> VendorCompany
        {
            get
            {
                return _VendorCompany;
            }
            set
            {			
                _VendorCompany = value;		
            }
        }

        public virtual HashSet<VendorNote> VendorNote
        {
            get
            {
                return _VendorNote;
            }
            set
            {			
                _VendorNote = value;		
            }
        }

        public virtual HashSet<Company> Company1
        {
            get
            {
                return _Company1;
            }
            set
            {			
                _Company1 = value;		
            }
        }

        public virtual HashSet<Company> Company2
        {
            get
            {
                return _Company2;
            }
            set
            {			
                _Company2 = value;		
            }
        }

        public virtual HashSet<CompanyLogos> CompanyLogos
        {
            get
            {
                return _CompanyLogos;
            }
            set
            {			
                _CompanyLogos = value;		
            }
        }

        public virtual HashSet<VendorJobType> VendorJobType
        {
            get
            {
                return _VendorJobType;
            }
            set
            {			
                _VendorJobType = value;		
            }
        }

        public virtual HashSet<VendorSuburb> VendorSuburb
        {
            get
            {
                return _VendorSuburb;
            }
            set
            {			
                _VendorSuburb = value;		
            }
        }

        public virtual VendorCompany VendorCompany1
        {
            get
            {
                return _VendorCompany1;
            }
            set
            {			
                _VendorCompany1 = value;		
            }
        }
    	#endregion
    }
}
