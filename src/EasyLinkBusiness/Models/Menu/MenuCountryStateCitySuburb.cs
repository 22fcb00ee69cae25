using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuCountryStateCitySuburb : EntityBase
    {
        public MenuCountryStateCitySuburb()
        {
            this.ClientOfficeAddress = new HashSet<ClientOfficeAddress>();
            this.VendorSuburb = new HashSet<VendorSuburb>();
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _StateID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _CityID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _RegionID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PostCode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _ZoneID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _InvoiceBatching;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _rowguid;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientOfficeAddress> _ClientOfficeAddress;

        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        public int StateID
        {
            get
            {
                return _StateID;
            }
            set
            {
                _StateID = value;
            }
        }
        public Nullable<int> CityID
        {
            get
            {
                return _CityID;
            }
            set
            {
                _CityID = value;
            }
        }
        public Nullable<int> RegionID
        {
            get
            {
                return _RegionID;
            }
            set
            {
                _RegionID = value;
            }
        }
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        public string PostCode
        {
            get
            {
                return _PostCode;
            }
            set
            {
                _PostCode = value;
            }
        }
        public Nullable<int> ZoneID
        {
            get
            {
                return _ZoneID;
            }
            set
            {
                _ZoneID = value;
            }
        }
        public Nullable<bool> InvoiceBatching
        {
            get
            {
                return _InvoiceBatching;
            }
            set
            {
                _InvoiceBatching = value;
            }
        }
        public System.Guid rowguid
        {
            get
            {
                return _rowguid;
            }
            set
            {
                _rowguid = value;
            }
        }

        public virtual HashSet<ClientOfficeAddress> ClientOfficeAddress
        {
            get
            {
                return _ClientOfficeAddress;
            }
            set
            {
                _ClientOfficeAddress = value;
            }
        }

        #region Foreign Navigation 

        public virtual MenuZone MenuZone { get; set; }

        #endregion

        #region EA2 Mapping

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<VendorSuburb> _VendorSuburb;

        public virtual HashSet<VendorSuburb> VendorSuburb
        {
            get
            {
                return _VendorSuburb;
            }
            set
            {
                _VendorSuburb = value;
            }
        }

        #endregion
    }
}
