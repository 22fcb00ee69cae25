using System;
using UOWPatternLib;
using System.Collections.Generic;

namespace EasyLinkBusiness.CRMData
{
    public class Member : EntityBase
    {
        private int _ID;
        private int _ClientCompanyID;
        private int _SalutationID;
        private string _FirstName;
        private string _LastName;
        private string _Gender;
        private Nullable<DateTime> _DateOfBirth;
        private string _TempMemberNumber;
        private string _ClientMemberNumber;
        private string _FreeTextNote;
        private string _Phone;
        private string _Mobile;
        private string _AfterHoursPhone;
        private string _Email;
        private Nullable<int> _PrimaryContactMethodID;
        private Nullable<bool> _AcceptedCompanyTandC;
        private Nullable<bool> _MarketingConsent;
        private Nullable<bool> _ElectronicMarketingConsent;
        private Nullable<int> _InsertedByID;
        private Nullable<DateTime> _InsertedDate;
        private Nullable<DateTime> _LastExportedDate;
        private Nullable<bool> _ExistingClientMember;
        private bool _AustralianResident;
        private int _SourceID;
        private int _ApplicationID;
        private string _ClientMembershipLevel;
        private string _CustomField;
        private MenuContactMethod _MenuContactMethod;
        private MenuMemberSource _MenuMemberSource;
        private HashSet<CRMData.MemberAddress> _MemberAddress;
        private HashSet<CRMData.MemberBillingAddress> _MemberBillingAddress;
        private HashSet<CRMData.MemberCall> _MemberCall;
        private HashSet<CRMData.MemberJob> _MemberJob;
        private HashSet<CRMData.MemberNote> _MemberNote;
        private HashSet<CRMData.MemberPayment> _MemberPayment;
        private HashSet<CRMData.MemberProduct> _MemberProduct;
        private HashSet<CRMData.MemberRenewal> _MemberRenewal;
        private HashSet<CRMData.MemberSession> _MemberSession;
        private HashSet<CRMData.MemberTransfer> _MemberTransfer;

        public Member()
        {
            this.MemberAddress = new HashSet<CRMData.MemberAddress>();
            this.MemberBillingAddress = new HashSet<CRMData.MemberBillingAddress>();
            this.MemberCall = new HashSet<CRMData.MemberCall>();
            this.MemberJob = new HashSet<CRMData.MemberJob>();
            this.MemberNote = new HashSet<CRMData.MemberNote>();
            this.MemberPayment = new HashSet<CRMData.MemberPayment>();
            this.MemberProduct = new HashSet<CRMData.MemberProduct>();
            this.MemberRenewal = new HashSet<CRMData.MemberRenewal>();
            this.MemberSession = new HashSet<CRMData.MemberSession>();
            this.MemberTransfer = new HashSet<CRMData.MemberTransfer>();
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        public int SalutationID
        {
            get { return _SalutationID; }
            set { _SalutationID = value; }
        }

        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        public Nullable<DateTime> DateOfBirth
        {
            get { return _DateOfBirth; }
            set { _DateOfBirth = value; }
        }

        public string TempMemberNumber
        {
            get { return _TempMemberNumber; }
            set { _TempMemberNumber = value; }
        }

        public string ClientMemberNumber
        {
            get { return _ClientMemberNumber; }
            set { _ClientMemberNumber = value; }
        }

        public string FreeTextNote
        {
            get { return _FreeTextNote; }
            set { _FreeTextNote = value; }
        }

        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }

        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        public string AfterHoursPhone
        {
            get { return _AfterHoursPhone; }
            set { _AfterHoursPhone = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        public Nullable<int> PrimaryContactMethodID
        {
            get { return _PrimaryContactMethodID; }
            set { _PrimaryContactMethodID = value; }
        }

        public Nullable<bool> AcceptedCompanyTandC
        {
            get { return _AcceptedCompanyTandC; }
            set { _AcceptedCompanyTandC = value; }
        }

        public Nullable<bool> MarketingConsent
        {
            get { return _MarketingConsent; }
            set { _MarketingConsent = value; }
        }

        public Nullable<bool> ElectronicMarketingConsent
        {
            get { return _ElectronicMarketingConsent; }
            set { _ElectronicMarketingConsent = value; }
        }

        public Nullable<int> InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }

        public Nullable<DateTime> InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public Nullable<DateTime> LastExportedDate
        {
            get { return _LastExportedDate; }
            set { _LastExportedDate = value; }
        }

        public Nullable<bool> ExistingClientMember
        {
            get { return _ExistingClientMember; }
            set { _ExistingClientMember = value; }
        }

        public bool AustralianResident
        {
            get { return _AustralianResident; }
            set { _AustralianResident = value; }
        }

        public int SourceID
        {
            get { return _SourceID; }
            set { _SourceID = value; }
        }

        public int ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
        }

        public string ClientMembershipLevel
        {
            get { return _ClientMembershipLevel; }
            set { _ClientMembershipLevel = value; }
        }
        public string CustomField
        {
            get { return _CustomField; }
            set { _CustomField = value; }
        }
        public virtual MenuContactMethod MenuContactMethod
        {
            get { return _MenuContactMethod; }
            set { _MenuContactMethod = value; }
        }

        public virtual MenuMemberSource MenuMemberSource
        {
            get { return _MenuMemberSource; }
            set { _MenuMemberSource = value; }
        }

        public virtual HashSet<CRMData.MemberAddress> MemberAddress
        {
            get { return _MemberAddress; }
            set { _MemberAddress = value; }
        }

        public virtual HashSet<CRMData.MemberBillingAddress> MemberBillingAddress
        {
            get { return _MemberBillingAddress; }
            set { _MemberBillingAddress = value; }
        }

        public virtual HashSet<CRMData.MemberCall> MemberCall
        {
            get { return _MemberCall; }
            set { _MemberCall = value; }
        }

        public virtual HashSet<CRMData.MemberJob> MemberJob
        {
            get { return _MemberJob; }
            set { _MemberJob = value; }
        }

        public virtual HashSet<CRMData.MemberNote> MemberNote
        {
            get { return _MemberNote; }
            set { _MemberNote = value; }
        }

        public virtual HashSet<CRMData.MemberPayment> MemberPayment
        {
            get { return _MemberPayment; }
            set { _MemberPayment = value; }
        }

        public virtual HashSet<CRMData.MemberProduct> MemberProduct
        {
            get { return _MemberProduct; }
            set { _MemberProduct = value; }
        }

        public virtual HashSet<CRMData.MemberRenewal> MemberRenewal
        {
            get { return _MemberRenewal; }
            set { _MemberRenewal = value; }
        }

        public virtual HashSet<CRMData.MemberSession> MemberSession
        {
            get { return _MemberSession; }
            set { _MemberSession = value; }
        }

        public virtual HashSet<CRMData.MemberTransfer> MemberTransfer
        {
            get { return _MemberTransfer; }
            set { _MemberTransfer = value; }
        }
    }
}
