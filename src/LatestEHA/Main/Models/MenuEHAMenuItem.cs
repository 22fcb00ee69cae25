using System;
using System.ComponentModel.DataAnnotations;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAMenuItem : UOWPatternLib.EntityBase
    {
        #region ---Backing Store --
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _HeaderID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Link;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _PermissionID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MenuItemTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsDefault;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _OnlyShowOnPages;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _NeverShowInSubMenu;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuEHAMenuHeader _MenuEHAMenuHeader;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuEHAUserPermissionDetail _MenuEHAUserPermissionDetail;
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

        public int HeaderID
        {
                get { return _HeaderID; }
                set
                {
                    _HeaderID = value;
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

        public string Link
        {
                get { return _Link; }
                set
                {
                    _Link = value;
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

        public int MenuItemTypeID
        {
                get { return _MenuItemTypeID; }
                set
                {
                    _MenuItemTypeID = value;
                }
        }

        public bool IsDefault
        {
                get { return _IsDefault; }
                set
                {
                    _IsDefault = value;
                }
        }

        public string OnlyShowOnPages
        {
                get { return _OnlyShowOnPages; }
                set
                {
                    _OnlyShowOnPages = value;
                }
        }

        public bool NeverShowInSubMenu
        {
                get { return _NeverShowInSubMenu; }
                set
                {
                    _NeverShowInSubMenu = value;
                }
        }

        public virtual MenuEHAMenuHeader MenuEHAMenuHeader
        {
            get { return _MenuEHAMenuHeader; }
            set { _MenuEHAMenuHeader = value; }
        }

        public virtual MenuEHAUserPermissionDetail MenuEHAUserPermissionDetail
        {
            get { return _MenuEHAUserPermissionDetail; }
            set { _MenuEHAUserPermissionDetail = value; }
        }
        #endregion
    }
}
