using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAUserPermissionHistory : EntityBase
    {
        #region [Auto-Generated Properties]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _PermissionDetailID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _Action;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ChangedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _Changed;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _SubscriptionID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuDALDEFENSubscription _MenuEHASubscription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAUserPermissionDetail _MenuEHAUserPermissionDetail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users1;
        #endregion

        public EHAUserPermissionHistory()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public int? PermissionDetailID
        {
            get { return _PermissionDetailID; }
            set { _PermissionDetailID = value; }
        }

        public int Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        public int ChangedByID
        {
            get { return _ChangedByID; }
            set { _ChangedByID = value; }
        }

        public DateTime Changed
        {
            get { return _Changed; }
            set { _Changed = value; }
        }

        public int? SubscriptionID
        {
            get { return _SubscriptionID; }
            set { _SubscriptionID = value; }
        }

        public virtual MenuDALDEFENSubscription MenuDALDEFENSubscription
        {
            get { return _MenuEHASubscription; }
            set { _MenuEHASubscription = value; }
        }

        public virtual MenuEHAUserPermissionDetail MenuEHAUserPermissionDetail
        {
            get { return _MenuEHAUserPermissionDetail; }
            set { _MenuEHAUserPermissionDetail = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual Users Users1
        {
            get { return _Users1; }
            set { _Users1 = value; }
        }
    }
}
