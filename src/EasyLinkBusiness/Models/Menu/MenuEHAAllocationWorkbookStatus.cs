using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAAllocationWorkbookStatus : EntityBase
    {
        public MenuEHAAllocationWorkbookStatus()
        {
            this.EHAAllocationWorkbook = new HashSet<EHAAllocationWorkbook>();
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAAllocationWorkbook> _EHAAllocationWorkbook;

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    _ID = value;
                }
            }
        }

        #region EasyLinkStandardProperties
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                }
            }
        }
        public bool Status
        {
            get
            {
                return _Status;
            }
            set
            {
                if (_Status != value)
                {
                    _Status = value;
                }
            }
        }
        #endregion

        public int ListOrder
        {
            get
            {
                return _ListOrder;
            }
            set
            {
                if (_ListOrder != value)
                {
                    _ListOrder = value;
                }
            }
        }

        public virtual HashSet<EHAAllocationWorkbook> EHAAllocationWorkbook
        {
            get
            {
                return _EHAAllocationWorkbook;
            }
            set
            {
                if (_EHAAllocationWorkbook != value)
                {
                    _EHAAllocationWorkbook = value;
                }
            }
        }
    }
}
