namespace EasyLinkBusiness.CRMData
{
    using System;
    using System.Collections.Generic;
    using UOWPatternLib;
    using System.Diagnostics;
    
    public class Session : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid _Token;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _IP_Address;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _UserAgent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _SourceID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberSession> _MemberSession;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuMemberSource _MenuMemberSource;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<SessionStep> _SessionStep;
    
        public Session()
        {
            this.MemberSession = new HashSet<MemberSession>();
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
        public Guid Token
        {
            get {
                return _Token;
            }
            set {
                _Token = value;
            }
        }
        public DateTime InsertedDate
        {
            get {
                return _InsertedDate;
            }
            set {
                _InsertedDate = value;
            }
        }
        public string IP_Address
        {
            get {
                return _IP_Address;
            }
            set {
                _IP_Address = value;
            }
        }
        public string UserAgent
        {
            get {
                return _UserAgent;
            }
            set {
                _UserAgent = value;
            }
        }
        public int SourceID
        {
            get {
                return _SourceID;
            }
            set {
                _SourceID = value;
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
        public Nullable<int> UserID
        {
            get {
                return _UserID;
            }
            set {
                _UserID = value;
            }
        }
        public virtual HashSet<MemberSession> MemberSession
        {
            get {
                return _MemberSession;
            }
            set {
                _MemberSession = value;
            }
        }
        public virtual MenuMemberSource MenuMemberSource
        {
            get {
                return _MenuMemberSource;
            }
            set {
                _MenuMemberSource = value;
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
