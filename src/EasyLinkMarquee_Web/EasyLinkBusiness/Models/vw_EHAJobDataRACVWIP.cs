namespace EasyLinkBusiness.Models {
    
    
    public class vw_EHAJobDataRACVWIP : UOWPatternLib.EntityBase {
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _JobID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Job_No;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JC_Code;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_JCCode;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _Status;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _MDTComment;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_MDTComment;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Address;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_Address;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Suburb;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_Suburb;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _SuburbID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PostCode;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_Postcode;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_CallerName;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerPhone;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_CallerPhone;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Member_No;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_MemberNo;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobType;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JALREBEX_JobType;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _JobTypeID;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _JoinedAtIncident;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _JALREBEX_JoinAtIncident;
        
        public vw_EHAJobDataRACVWIP() {
        }
        
        public int JobID {
            get {
                return this._JobID;
            }
            set {
                this._JobID = value;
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
        
        public string JC_Code {
            get {
                return this._JC_Code;
            }
            set {
                this._JC_Code = value;
            }
        }
        
        public string JALREBEX_JCCode {
            get {
                return this._JALREBEX_JCCode;
            }
            set {
                this._JALREBEX_JCCode = value;
            }
        }
        
        public System.Nullable<int> Status {
            get {
                return this._Status;
            }
            set {
                this._Status = value;
            }
        }
        
        public string MDTComment {
            get {
                return this._MDTComment;
            }
            set {
                this._MDTComment = value;
            }
        }
        
        public string JALREBEX_MDTComment {
            get {
                return this._JALREBEX_MDTComment;
            }
            set {
                this._JALREBEX_MDTComment = value;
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
        
        public string JALREBEX_Address {
            get {
                return this._JALREBEX_Address;
            }
            set {
                this._JALREBEX_Address = value;
            }
        }
        
        public string Suburb {
            get {
                return this._Suburb;
            }
            set {
                this._Suburb = value;
            }
        }
        
        public string JALREBEX_Suburb {
            get {
                return this._JALREBEX_Suburb;
            }
            set {
                this._JALREBEX_Suburb = value;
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
        
        public string PostCode {
            get {
                return this._PostCode;
            }
            set {
                this._PostCode = value;
            }
        }
        
        public string JALREBEX_Postcode {
            get {
                return this._JALREBEX_Postcode;
            }
            set {
                this._JALREBEX_Postcode = value;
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
        
        public string JALREBEX_CallerName {
            get {
                return this._JALREBEX_CallerName;
            }
            set {
                this._JALREBEX_CallerName = value;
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
        
        public string JALREBEX_CallerPhone {
            get {
                return this._JALREBEX_CallerPhone;
            }
            set {
                this._JALREBEX_CallerPhone = value;
            }
        }
        
        public string Member_No {
            get {
                return this._Member_No;
            }
            set {
                this._Member_No = value;
            }
        }
        
        public string JALREBEX_MemberNo {
            get {
                return this._JALREBEX_MemberNo;
            }
            set {
                this._JALREBEX_MemberNo = value;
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
        
        public string JALREBEX_JobType {
            get {
                return this._JALREBEX_JobType;
            }
            set {
                this._JALREBEX_JobType = value;
            }
        }
        
        public System.Nullable<int> JobTypeID {
            get {
                return this._JobTypeID;
            }
            set {
                this._JobTypeID = value;
            }
        }
        
        public bool JoinedAtIncident {
            get {
                return this._JoinedAtIncident;
            }
            set {
                this._JoinedAtIncident = value;
            }
        }
        
        public bool JALREBEX_JoinAtIncident {
            get {
                return this._JALREBEX_JoinAtIncident;
            }
            set {
                this._JALREBEX_JoinAtIncident = value;
            }
        }
    }
}
