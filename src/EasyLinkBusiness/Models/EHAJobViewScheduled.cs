namespace EasyLinkBusiness.Models
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    using UOWPatternLib;
    
    public class EHAJobViewScheduled : EntityBase
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _JobID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<System.DateTime> _AppointmentDate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _AppointmentTimeslotID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _ScopeAttached;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _QuoteAttached;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _EmergencyID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _VendorQuoteText;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _ScopeTypeID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _ScopeOfWork;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _AdminHours;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _AdminRate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _AdminUser;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _QuotePrice;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _QuoteMarkup;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _HourlyRate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _MaterialsMarkup;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _PaymentTypeID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _LostReasonID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _InsertedByID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.DateTime _InsertedDate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<bool> _VerifiedComplete;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _SalesPrice;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _GSTRate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<bool> _ZeroPriceJob;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _ReferrerClientCompanyID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _ReferrerJobTypeID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Inclusions;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Exclusions;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Instructions;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _CertificateRequired;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _CustomerMarkupRate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<decimal> _CustomerDiscountRate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHAPaymentType _MenuEHAPaymentType;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users1;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHALostReason _MenuEHALostReason;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private EHAJobView _EHAJobView;

        public EHAJobViewScheduled()
        {
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public int JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }
    
        public Nullable<System.DateTime> AppointmentDate
        {
            get { return _AppointmentDate; }
            set { _AppointmentDate = value; }
        }
    
        public Nullable<int> AppointmentTimeslotID
        {
            get { return _AppointmentTimeslotID; }
            set { _AppointmentTimeslotID = value; }
        }
    
        public bool ScopeAttached
        {
            get { return _ScopeAttached; }
            set { _ScopeAttached = value; }
        }
    
        public bool QuoteAttached
        {
            get { return _QuoteAttached; }
            set { _QuoteAttached = value; }
        }
    
        public int EmergencyID
        {
            get { return _EmergencyID; }
            set { _EmergencyID = value; }
        }
    
        public string VendorQuoteText
        {
            get { return _VendorQuoteText; }
            set { _VendorQuoteText = value; }
        }
    
        public Nullable<int> ScopeTypeID
        {
            get { return _ScopeTypeID; }
            set { _ScopeTypeID = value; }
        }
    
        public string ScopeOfWork
        {
            get { return _ScopeOfWork; }
            set { _ScopeOfWork = value; }
        }
    
        public Nullable<decimal> AdminHours
        {
            get { return _AdminHours; }
            set { _AdminHours = value; }
        }
    
        public Nullable<decimal> AdminRate
        {
            get { return _AdminRate; }
            set { _AdminRate = value; }
        }
    
        public Nullable<int> AdminUser
        {
            get { return _AdminUser; }
            set { _AdminUser = value; }
        }
    
        public Nullable<decimal> QuotePrice
        {
            get { return _QuotePrice; }
            set { _QuotePrice = value; }
        }
    
        public Nullable<decimal> QuoteMarkup
        {
            get { return _QuoteMarkup; }
            set { _QuoteMarkup = value; }
        }
    
        public Nullable<decimal> HourlyRate
        {
            get { return _HourlyRate; }
            set { _HourlyRate = value; }
        }
    
        public Nullable<decimal> MaterialsMarkup
        {
            get { return _MaterialsMarkup; }
            set { _MaterialsMarkup = value; }
        }
    
        public Nullable<int> PaymentTypeID
        {
            get { return _PaymentTypeID; }
            set { _PaymentTypeID = value; }
        }
    
        public Nullable<int> LostReasonID
        {
            get { return _LostReasonID; }
            set { _LostReasonID = value; }
        }
    
        public int InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }
    
        public System.DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
    
        public Nullable<bool> VerifiedComplete
        {
            get { return _VerifiedComplete; }
            set { _VerifiedComplete = value; }
        }
    
        public Nullable<decimal> SalesPrice
        {
            get { return _SalesPrice; }
            set { _SalesPrice = value; }
        }
    
        public Nullable<decimal> GSTRate
        {
            get { return _GSTRate; }
            set { _GSTRate = value; }
        }
    
        public Nullable<bool> ZeroPriceJob
        {
            get { return _ZeroPriceJob; }
            set { _ZeroPriceJob = value; }
        }
    
        public Nullable<int> ReferrerClientCompanyID
        {
            get { return _ReferrerClientCompanyID; }
            set { _ReferrerClientCompanyID = value; }
        }
    
        public Nullable<int> ReferrerJobTypeID
        {
            get { return _ReferrerJobTypeID; }
            set { _ReferrerJobTypeID = value; }
        }
    
        public string Inclusions
        {
            get { return _Inclusions; }
            set { _Inclusions = value; }
        }
    
        public string Exclusions
        {
            get { return _Exclusions; }
            set { _Exclusions = value; }
        }
    
        public string Instructions
        {
            get { return _Instructions; }
            set { _Instructions = value; }
        }
    
        public bool CertificateRequired
        {
            get { return _CertificateRequired; }
            set { _CertificateRequired = value; }
        }
    
        public Nullable<decimal> CustomerMarkupRate
        {
            get { return _CustomerMarkupRate; }
            set { _CustomerMarkupRate = value; }
        }
    
        public Nullable<decimal> CustomerDiscountRate
        {
            get { return _CustomerDiscountRate; }
            set { _CustomerDiscountRate = value; }
        }
    
        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }
    
        public virtual MenuEHAPaymentType MenuEHAPaymentType
        {
            get { return _MenuEHAPaymentType; }
            set { _MenuEHAPaymentType = value; }
        }
    
        public virtual Users Users1
        {
            get { return _Users1; }
            set { _Users1 = value; }
        }
    
        public virtual MenuEHALostReason MenuEHALostReason
        {
            get { return _MenuEHALostReason; }
            set { _MenuEHALostReason = value; }
        }
    
        public virtual EHAJobView EHAJobView
        {
            get { return _EHAJobView; }
            set { _EHAJobView = value; }
        }
    }
}
