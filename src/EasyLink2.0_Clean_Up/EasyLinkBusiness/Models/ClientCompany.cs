using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class ClientCompany : EntityBase
    {
        private int _ID;
        private int? _ParentCompanyID;
        private string _Name;
        private int? _TypeID;
        private bool _GroupCompany;
        private string _ABN;
        private string _Website;
        private string _Description;
        private bool _Status;
        private string _InsertedBy;
        private DateTime? _InsertedDate;
        private int? _ReportID;
        private int? _DefaultQuoteDueDays;
        private decimal? _ReportFeeAmount;
        private int? _InternalQuoteDueDays;
        private string _ClientPortalURL;
        private int? _MaxWIPDaysKPI;
        private decimal? _AutoGoAheadAmount;
        private decimal? _StormAutoGoAheadAmount;
        private bool? _SendJobUpdate;
        private bool? _WaterAuthority;
        private int? _CompanyBankAccount;
        private string _ScriptGreeting;
        private bool? _HandleDBC;
        private string _Note;
        private int? _DefaultDebtor;
        private decimal? _POTradeLimit;
        private int? _StatusTypeID;
        private bool? _IsDirectWorks;
        private string _DefaultDebtorInvoiceTo;
        private string _DefaultDebtorABN;
        private DateTime? _ClientPortalActiveDate;
        private Guid _rowguid;
        private bool _SendAuthorisationContract;
        private bool _AllowAssessmentDownload;
        private string _ACN;
        private string _DefaultFlashNotes;
        private bool? _RegistrationTriage;
        private bool _RemoveAdjusterReference;

        private Company _Company;
        private HashSet<ClientCompanyFee> _ClientCompanyFee;
        private HashSet<ClientCompanyHourlyRate> _ClientCompanyHourlyRate;
        private HashSet<ClientCompanyInternalCompany> _ClientCompanyInternalCompany;
        private HashSet<ClientCompanyJobType> _ClientCompanyJobType;
        private HashSet<ClientOffice> _ClientOffice;

        public ClientCompany()
        {
            this.ClientCompanyFee = new HashSet<ClientCompanyFee>();
            this.ClientCompanyHourlyRate = new HashSet<ClientCompanyHourlyRate>();
            this.ClientCompanyInternalCompany = new HashSet<ClientCompanyInternalCompany>();
            this.ClientCompanyJobType = new HashSet<ClientCompanyJobType>();
            this.ClientOffice = new HashSet<ClientOffice>();
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int? ParentCompanyID
        {
            get { return _ParentCompanyID; }
            set { _ParentCompanyID = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public int? TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
        public bool GroupCompany
        {
            get { return _GroupCompany; }
            set { _GroupCompany = value; }
        }
        public string ABN
        {
            get { return _ABN; }
            set { _ABN = value; }
        }
        public string Website
        {
            get { return _Website; }
            set { _Website = value; }
        }
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public string InsertedBy
        {
            get { return _InsertedBy; }
            set { _InsertedBy = value; }
        }
        public DateTime? InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
        public int? ReportID
        {
            get { return _ReportID; }
            set { _ReportID = value; }
        }
        public int? DefaultQuoteDueDays
        {
            get { return _DefaultQuoteDueDays; }
            set { _DefaultQuoteDueDays = value; }
        }
        public decimal? ReportFeeAmount
        {
            get { return _ReportFeeAmount; }
            set { _ReportFeeAmount = value; }
        }
        public int? InternalQuoteDueDays
        {
            get { return _InternalQuoteDueDays; }
            set { _InternalQuoteDueDays = value; }
        }
        public string ClientPortalURL
        {
            get { return _ClientPortalURL; }
            set { _ClientPortalURL = value; }
        }
        public int? MaxWIPDaysKPI
        {
            get { return _MaxWIPDaysKPI; }
            set { _MaxWIPDaysKPI = value; }
        }
        public decimal? AutoGoAheadAmount
        {
            get { return _AutoGoAheadAmount; }
            set { _AutoGoAheadAmount = value; }
        }
        public decimal? StormAutoGoAheadAmount
        {
            get { return _StormAutoGoAheadAmount; }
            set { _StormAutoGoAheadAmount = value; }
        }
        public bool? SendJobUpdate
        {
            get { return _SendJobUpdate; }
            set { _SendJobUpdate = value; }
        }
        public bool? WaterAuthority
        {
            get { return _WaterAuthority; }
            set { _WaterAuthority = value; }
        }
        public int? CompanyBankAccount
        {
            get { return _CompanyBankAccount; }
            set { _CompanyBankAccount = value; }
        }
        public string ScriptGreeting
        {
            get { return _ScriptGreeting; }
            set { _ScriptGreeting = value; }
        }
        public bool? HandleDBC
        {
            get { return _HandleDBC; }
            set { _HandleDBC = value; }
        }
        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }
        public int? DefaultDebtor
        {
            get { return _DefaultDebtor; }
            set { _DefaultDebtor = value; }
        }
        public decimal? POTradeLimit
        {
            get { return _POTradeLimit; }
            set { _POTradeLimit = value; }
        }
        public int? StatusTypeID
        {
            get { return _StatusTypeID; }
            set { _StatusTypeID = value; }
        }
        public bool? IsDirectWorks
        {
            get { return _IsDirectWorks; }
            set { _IsDirectWorks = value; }
        }
        public string DefaultDebtorInvoiceTo
        {
            get { return _DefaultDebtorInvoiceTo; }
            set { _DefaultDebtorInvoiceTo = value; }
        }
        public string DefaultDebtorABN
        {
            get { return _DefaultDebtorABN; }
            set { _DefaultDebtorABN = value; }
        }
        public DateTime? ClientPortalActiveDate
        {
            get { return _ClientPortalActiveDate; }
            set { _ClientPortalActiveDate = value; }
        }
        public Guid rowguid
        {
            get { return _rowguid; }
            set { _rowguid = value; }
        }
        public bool SendAuthorisationContract
        {
            get { return _SendAuthorisationContract; }
            set { _SendAuthorisationContract = value; }
        }
        public bool AllowAssessmentDownload
        {
            get { return _AllowAssessmentDownload; }
            set { _AllowAssessmentDownload = value; }
        }
        public string ACN
        {
            get { return _ACN; }
            set { _ACN = value; }
        }
        public string DefaultFlashNotes
        {
            get { return _DefaultFlashNotes; }
            set { _DefaultFlashNotes = value; }
        }
        public bool? RegistrationTriage
        {
            get { return _RegistrationTriage; }
            set { _RegistrationTriage = value; }
        }
        public bool RemoveAdjusterReference
        {
            get { return _RemoveAdjusterReference; }
            set { _RemoveAdjusterReference = value; }
        }

        public virtual Company Company
        {
            get { return _Company; }
            set { _Company = value; }
        }
        public virtual HashSet<ClientCompanyFee> ClientCompanyFee
        {
            get { return _ClientCompanyFee; }
            set { _ClientCompanyFee = value; }
        }
        public virtual HashSet<ClientCompanyHourlyRate> ClientCompanyHourlyRate
        {
            get { return _ClientCompanyHourlyRate; }
            set { _ClientCompanyHourlyRate = value; }
        }
        public virtual HashSet<ClientCompanyInternalCompany> ClientCompanyInternalCompany
        {
            get { return _ClientCompanyInternalCompany; }
            set { _ClientCompanyInternalCompany = value; }
        }
        public virtual HashSet<ClientCompanyJobType> ClientCompanyJobType
        {
            get { return _ClientCompanyJobType; }
            set { _ClientCompanyJobType = value; }
        }
        public virtual HashSet<ClientOffice> ClientOffice
        {
            get { return _ClientOffice; }
            set { _ClientOffice = value; }
        }
    }
}
