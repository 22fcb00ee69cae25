using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuCountry : EntityBase
    {
        public MenuCountry()
        {
            this.ClientOfficeAddress = new HashSet<ClientOfficeAddress>();
            this.Company = new HashSet<Company>();
            this.Company1 = new HashSet<Company>();
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallingCode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _rowguid;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal _GST;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _CurrencyID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientOfficeAddress> _ClientOfficeAddress;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<Company> _Company;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<Company> _Company1;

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
        public string CallingCode
        {
            get
            {
                return _CallingCode;
            }
            set
            {
                _CallingCode = value;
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
        public decimal GST
        {
            get
            {
                return _GST;
            }
            set
            {
                _GST = value;
            }
        }
        public Nullable<int> CurrencyID
        {
            get
            {
                return _CurrencyID;
            }
            set
            {
                _CurrencyID = value;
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
        public virtual HashSet<Company> Company
        {
            get
            {
                return _Company;
            }
            set
            {
                _Company = value;
            }
        }
        public virtual HashSet<Company> Company1
        {
            get
            {
                return _Company1;
            }
            set
            {
                _Company1 = value;
            }
        }
    }
}
