using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAAttachmentType : EntityBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Description;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _ShowToVendor;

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
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                if (_Description != value)
                {
                    _Description = value;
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
        public bool ShowToVendor
        {
            get
            {
                return _ShowToVendor;
            }
            set
            {
                if (_ShowToVendor != value)
                {
                    _ShowToVendor = value;
                }
            }
        }
    }
}
