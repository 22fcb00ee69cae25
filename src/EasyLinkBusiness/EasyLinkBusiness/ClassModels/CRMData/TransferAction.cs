namespace EasyLinkBusiness.CRMData
{
    using System;
    using UOWPatternLib;
    using System.Diagnostics;
    
    public class TransferAction : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _TransferTypeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ActionDescription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsSticky;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Resolved;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsDeleted;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ApplicationID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuTransferType _MenuTransferType;
    
        public TransferAction()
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
        public int TransferTypeID
        {
            get {
                return _TransferTypeID;
            }
            set {
                _TransferTypeID = value;
            }
        }
        public int ClientCompanyID
        {
            get {
                return _ClientCompanyID;
            }
            set {
                _ClientCompanyID = value;
            }
        }
        public string ActionDescription
        {
            get {
                return _ActionDescription;
            }
            set {
                _ActionDescription = value;
            }
        }
        public bool IsSticky
        {
            get {
                return _IsSticky;
            }
            set {
                _IsSticky = value;
            }
        }
        public bool Resolved
        {
            get {
                return _Resolved;
            }
            set {
                _Resolved = value;
            }
        }
        public bool IsDeleted
        {
            get {
                return _IsDeleted;
            }
            set {
                _IsDeleted = value;
            }
        }
        public int ApplicationID
        {
            get {
                return _ApplicationID;
            }
            set {
                _ApplicationID = value;
            }
        }
        public int InsertedByID
        {
            get {
                return _InsertedByID;
            }
            set {
                _InsertedByID = value;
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
        public virtual MenuTransferType MenuTransferType
        {
            get {
                return _MenuTransferType;
            }
            set {
                _MenuTransferType = value;
            }
        }
    }
}
