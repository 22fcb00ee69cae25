namespace EasyLinkBusiness.Models {
    
    
    public class vw_EHAJobExport : UOWPatternLib.EntityBase {
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Job_No;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _JRCVD_DateTime;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobType;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _FurtherWorksRequired;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Address;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerPhone;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerMobile;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerEmail;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _DP_DateTime;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _ER_DateTime;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _AR_DateTime;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _JC_DateTime;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JC_Code;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<double> _JobAmount;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _StatusID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StatusName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _JobSourceID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobSourceName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _WorkTypeID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _WorkType;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _SuburbID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SuburbName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PostCode;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StateName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _VendorID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _VendorName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _TechnicianID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TechnicianFirstName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TechnicianLastName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _ClientCompanyID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ClientCompanyName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _EasyBuildID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _StateID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TimezoneInfoID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _KPIStart_DateTime;
        
        public vw_EHAJobExport() {
        }
        
        public int ID {
            get {
                return this._ID;
            }
            set {
                this._ID = value;
            }
        }
        
        public string Job_No {
            get {
                return this._Job_No;
            }
            set {
                this._Job_No = value;
            }
        }
        
        public System.Nullable<System.DateTime> JRCVD_DateTime {
            get {
                return this._JRCVD_DateTime;
            }
            set {
                this._JRCVD_DateTime = value;
            }
        }
        
        public string CallerName {
            get {
                return this._CallerName;
            }
            set {
                this._CallerName = value;
            }
        }
        
        public string JobType {
            get {
                return this._JobType;
            }
            set {
                this._JobType = value;
            }
        }
        
        public bool FurtherWorksRequired {
            get {
                return this._FurtherWorksRequired;
            }
            set {
                this._FurtherWorksRequired = value;
            }
        }
        
        public string Address {
            get {
                return this._Address;
            }
            set {
                this._Address = value;
            }
        }
        
        public string CallerPhone {
            get {
                return this._CallerPhone;
            }
            set {
                this._CallerPhone = value;
            }
        }
        
        public string CallerMobile {
            get {
                return this._CallerMobile;
            }
            set {
                this._CallerMobile = value;
            }
        }
        
        public string CallerEmail {
            get {
                return this._CallerEmail;
            }
            set {
                this._CallerEmail = value;
            }
        }
        
        public System.Nullable<System.DateTime> DP_DateTime {
            get {
                return this._DP_DateTime;
            }
            set {
                this._DP_DateTime = value;
            }
        }
        
        public System.Nullable<System.DateTime> ER_DateTime {
            get {
                return this._ER_DateTime;
            }
            set {
                this._ER_DateTime = value;
            }
        }
        
        public System.Nullable<System.DateTime> AR_DateTime {
            get {
                return this._AR_DateTime;
            }
            set {
                this._AR_DateTime = value;
            }
        }
        
        public System.Nullable<System.DateTime> JC_DateTime {
            get {
                return this._JC_DateTime;
            }
            set {
                this._JC_DateTime = value;
            }
        }
        
        public string JC_Code {
            get {
                return this._JC_Code;
            }
            set {
                this._JC_Code = value;
            }
        }
        
        public System.Nullable<double> JobAmount {
            get {
                return this._JobAmount;
            }
            set {
                this._JobAmount = value;
            }
        }
        
        public int StatusID {
            get {
                return this._StatusID;
            }
            set {
                this._StatusID = value;
            }
        }
        
        public string StatusName {
            get {
                return this._StatusName;
            }
            set {
                this._StatusName = value;
            }
        }
        
        public int JobSourceID {
            get {
                return this._JobSourceID;
            }
            set {
                this._JobSourceID = value;
            }
        }
        
        public string JobSourceName {
            get {
                return this._JobSourceName;
            }
            set {
                this._JobSourceName = value;
            }
        }
        
        public int WorkTypeID {
            get {
                return this._WorkTypeID;
            }
            set {
                this._WorkTypeID = value;
            }
        }
        
        public string WorkType {
            get {
                return this._WorkType;
            }
            set {
                this._WorkType = value;
            }
        }
        
        public System.Nullable<int> SuburbID {
            get {
                return this._SuburbID;
            }
            set {
                this._SuburbID = value;
            }
        }
        
        public string SuburbName {
            get {
                return this._SuburbName;
            }
            set {
                this._SuburbName = value;
            }
        }
        
        public string PostCode {
            get {
                return this._PostCode;
            }
            set {
                this._PostCode = value;
            }
        }
        
        public string StateName {
            get {
                return this._StateName;
            }
            set {
                this._StateName = value;
            }
        }
        
        public System.Nullable<int> VendorID {
            get {
                return this._VendorID;
            }
            set {
                this._VendorID = value;
            }
        }
        
        public string VendorName {
            get {
                return this._VendorName;
            }
            set {
                this._VendorName = value;
            }
        }
        
        public System.Nullable<int> TechnicianID {
            get {
                return this._TechnicianID;
            }
            set {
                this._TechnicianID = value;
            }
        }
        
        public string TechnicianFirstName {
            get {
                return this._TechnicianFirstName;
            }
            set {
                this._TechnicianFirstName = value;
            }
        }
        
        public string TechnicianLastName {
            get {
                return this._TechnicianLastName;
            }
            set {
                this._TechnicianLastName = value;
            }
        }
        
        public System.Nullable<int> ClientCompanyID {
            get {
                return this._ClientCompanyID;
            }
            set {
                this._ClientCompanyID = value;
            }
        }
        
        public string ClientCompanyName {
            get {
                return this._ClientCompanyName;
            }
            set {
                this._ClientCompanyName = value;
            }
        }
        
        public string EasyBuildID {
            get {
                return this._EasyBuildID;
            }
            set {
                this._EasyBuildID = value;
            }
        }
        
        public System.Nullable<int> StateID {
            get {
                return this._StateID;
            }
            set {
                this._StateID = value;
            }
        }
        
        public string TimezoneInfoID {
            get {
                return this._TimezoneInfoID;
            }
            set {
                this._TimezoneInfoID = value;
            }
        }
        
        public System.Nullable<System.DateTime> KPIStart_DateTime {
            get {
                return this._KPIStart_DateTime;
            }
            set {
                this._KPIStart_DateTime = value;
            }
        }
    }
}
