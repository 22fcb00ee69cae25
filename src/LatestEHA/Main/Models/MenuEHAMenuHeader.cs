using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAMenuHeader : UOWPatternLib.EntityBase
    {
        #region ---Backing Store ---
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MenuEHAMenuItem> _MenuEHAMenuItem;
        #endregion

        #region ---Containing Property ---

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

        public virtual HashSet<MenuEHAMenuItem> MenuEHAMenuItem
        {
            get { return _MenuEHAMenuItem; }
            set { _MenuEHAMenuItem = value; }
        }
        #endregion

        #region ---Extension Properties & Methods---
        #region ---Custom Methods---
        public MenuEHAMenuHeader()
        {
            this.MenuEHAMenuItem = new HashSet<MenuEHAMenuItem>();
        }
        #endregion
        #endregion
    }
}
