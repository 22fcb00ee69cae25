namespace EasyLinkBusiness.Models
{
    public class CompanyLogos : UOWPatternLib.EntityBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _CompanyID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private byte[] _Logo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<int> _InsertedByID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _InsertedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Company _Company;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Employees _Employees;
        public CompanyLogos() : base() {}
        public int ID {
            get {
                return _ID;
            }
            set {
                _ID = value;
            }
        }
        public System.Nullable<int> CompanyID {
            get {
                return _CompanyID;
            }
            set {
                _CompanyID = value;
            }
        }
        public byte[] Logo {
            get {
                return _Logo;
            }
            set {
                _Logo = value;
            }
        }
        public System.Nullable<int> InsertedByID {
            get {
                return _InsertedByID;
            }
            set {
                _InsertedByID = value;
            }
        }
        public System.Nullable<System.DateTime> InsertedDate {
            get {
                return _InsertedDate;
            }
            set {
                _InsertedDate = value;
            }
        }

        
        public virtual Company Company {
            get {
                return this._Company;
            }
            set {
                this._Company = value;
            }
        }

        
        public virtual Employees Employees {
            get {
                return this._Employees;
            }
            set {
                this._Employees = value;
            }
        }
    }
}
