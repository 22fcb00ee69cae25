namespace EasyLinkBusiness.CRMData
{
    using System;
    using UOWPatternLib;
    using System.Diagnostics;
    
    public class SessionStep : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _SessionID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _DateInserted;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _FieldData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _SessionFieldID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsHistoric;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuSessionFields _MenuSessionFields;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Session _Session;
    
        public SessionStep()
        {
        }
        public int ID
        {
            get {
                return _ID;
            }
            set {
                _ID = value;
            }
        }
        public int SessionID
        {
            get {
                return _SessionID;
            }
            set {
                _SessionID = value;
            }
        }
        public DateTime DateInserted
        {
            get {
                return _DateInserted;
            }
            set {
                _DateInserted = value;
            }
        }
        public string FieldData
        {
            get {
                return _FieldData;
            }
            set {
                _FieldData = value;
            }
        }
        public Nullable<int> SessionFieldID
        {
            get {
                return _SessionFieldID;
            }
            set {
                _SessionFieldID = value;
            }
        }
        public bool IsHistoric
        {
            get {
                return _IsHistoric;
            }
            set {
                _IsHistoric = value;
            }
        }
        public virtual MenuSessionFields MenuSessionFields
        {
            get {
                return _MenuSessionFields;
            }
            set {
                _MenuSessionFields = value;
            }
        }
        public virtual Session Session
        {
            get {
                return _Session;
            }
            set {
                _Session = value;
            }
        }
    }
}
