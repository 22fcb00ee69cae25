namespace EasyLinkBusiness.Models
{
    public class Defaults : UOWPatternLib.EntityBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _RecordID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Item;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Text;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<decimal> _Number;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _Dates;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Text2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _rowguid;
        public Defaults() : base() {}
        public int RecordID {
            get {
                return _RecordID;
            }
            set {
                _RecordID = value;
            }
        }
        public string Item {
            get {
                return _Item;
            }
            set {
                _Item = value;
            }
        }
        public string Text {
            get {
                return _Text;
            }
            set {
                _Text = value;
            }
        }
        public System.Nullable<decimal> Number {
            get {
                return _Number;
            }
            set {
                _Number = value;
            }
        }
        public System.Nullable<System.DateTime> Dates {
            get {
                return _Dates;
            }
            set {
                _Dates = value;
            }
        }
        public string Text2 {
            get {
                return _Text2;
            }
            set {
                _Text2 = value;
            }
        }
        public System.Guid rowguid {
            get {
                return _rowguid;
            }
            set {
                _rowguid = value;
            }
        }
    }
}
