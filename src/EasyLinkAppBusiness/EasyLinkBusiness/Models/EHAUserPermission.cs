using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAUserPermission : EntityBase
    {
        #region [Auto-Generated Properties]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _PermissionDetailID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAUserPermissionDetail _MenuEHAUserPermissionDetail;
        #endregion

        public EHAUserPermission()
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

        public int PermissionDetailID
        {
            get { return _PermissionDetailID; }
            set { _PermissionDetailID = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual MenuEHAUserPermissionDetail MenuEHAUserPermissionDetail
        {
            get { return _MenuEHAUserPermissionDetail; }
            set { _MenuEHAUserPermissionDetail = value; }
        }
    }
}
