using System;
using System.ComponentModel.DataAnnotations;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAKPI : UOWPatternLib.EntityBase
    {
        #region ---Backing Store ---

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsPercentage;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _WorkTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _ShowWithoutClient;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _PermissionID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _InvertTarget;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _ExportTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _ModifiedByID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _ModifiedDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuEHAUserPermissionDetail _MenuEHAUserPermissionDetail;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Users _Users;
        #endregion

        #region ---Containing Property--
        public int ID
        {
                get { return _ID; }
                set
                {
                    _ID = value;
                }
        }

        public string Name
        {
                get { return _Name; }
                set
                {
                    _Name = value;
                }
        }

        public bool IsPercentage
        {
                get { return _IsPercentage; }
                set
                {
                    _IsPercentage = value;
                }
        }

        public int WorkTypeID
        {
                get { return _WorkTypeID; }
                set
                {
                    _WorkTypeID = value;
                }
        }

        public Nullable<bool> ShowWithoutClient
        {
                get { return _ShowWithoutClient; }
                set
                {
                    _ShowWithoutClient = value;
                }
        }

        public Nullable<int> PermissionID
        {
                get { return _PermissionID; }
                set
                {
                    _PermissionID = value;
                }
        }

        public Nullable<bool> InvertTarget
        {
                get { return _InvertTarget; }
                set
                {
                    _InvertTarget = value;
                }
        }

        public Nullable<int> ExportTypeID
        {
                get { return _ExportTypeID; }
                set
                {
                    _ExportTypeID = value;
                }
        }

        public bool Status
        {
                get { return _Status; }
                set
                {
                    _Status = value;
                }
        }

        public int ListOrder
        {
                get { return _ListOrder; }
                set
                {
                    _ListOrder = value;
                }
        }

        public Nullable<int> ModifiedByID
        {
                get { return _ModifiedByID; }
                set
                {
                    _ModifiedByID = value;
                }
        }

        public Nullable<System.DateTime> ModifiedDate
        {
                get { return _ModifiedDate; }
                set
                {
                    _ModifiedDate = value;
                }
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
        #endregion
    }
}
