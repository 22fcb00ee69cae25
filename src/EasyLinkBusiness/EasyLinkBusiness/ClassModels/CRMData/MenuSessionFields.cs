namespace EasyLinkBusiness.CRMData
{
    using System.Collections.Generic;
    using UOWPatternLib;
    using System.Diagnostics;
    
    public class MenuSessionFields : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _StepID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<SessionStep> _SessionStep;
    
        public MenuSessionFields()
        {
            this.SessionStep = new HashSet<SessionStep>();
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
        public string Name
        {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }
        public bool Status
        {
            get {
                return _Status;
            }
            set {
                _Status = value;
            }
        }
        public string StepID
        {
            get {
                return _StepID;
            }
            set {
                _StepID = value;
            }
        }
        public int ListOrder
        {
            get {
                return _ListOrder;
            }
            set {
                _ListOrder = value;
            }
        }
        public virtual HashSet<SessionStep> SessionStep
        {
            get {
                return _SessionStep;
            }
            set {
                _SessionStep = value;
            }
        }
    }
}
