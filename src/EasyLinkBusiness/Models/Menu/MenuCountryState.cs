using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuCountryState : EntityBase
    {
        public MenuCountryState()
        {
            this.ClientOfficeAddress = new HashSet<ClientOfficeAddress>();
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _CountryID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _DBC;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _HOWLimit;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SecurityOfPaymentACTYear;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ProjectDisclaimer;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<decimal> _MinorLimit;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _rowguid;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _LongName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _DomesticBuildingAct;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TimezoneInfoID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _RegistrationTriage;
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
        public int CountryID
        {
            get
            {
                return _CountryID;
            }
            set
            {
                _CountryID = value;
            }
        }
        public Nullable<decimal> DBC
        {
            get
            {
                return _DBC;
            }
            set
            {
                _DBC = value;
            }
        }
        public Nullable<decimal> HOWLimit
        {
            get
            {
                return _HOWLimit;
            }
            set
            {
                _HOWLimit = value;
            }
        }
        public string SecurityOfPaymentACTYear
        {
            get
            {
                return _SecurityOfPaymentACTYear;
            }
            set
            {
                _SecurityOfPaymentACTYear = value;
            }
        }
        public string ProjectDisclaimer
        {
            get
            {
                return _ProjectDisclaimer;
            }
            set
            {
                _ProjectDisclaimer = value;
            }
        }
        public Nullable<decimal> MinorLimit
        {
            get
            {
                return _MinorLimit;
            }
            set
            {
                _MinorLimit = value;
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
        public string LongName
        {
            get
            {
                return _LongName;
            }
            set
            {
                _LongName = value;
            }
        }
        public string DomesticBuildingAct
        {
            get
            {
                return _DomesticBuildingAct;
            }
            set
            {
                _DomesticBuildingAct = value;
            }
        }
        public string TimezoneInfoID
        {
            get
            {
                return _TimezoneInfoID;
            }
            set
            {
                _TimezoneInfoID = value;
            }
        }
        public Nullable<bool> RegistrationTriage
        {
            get
            {
                return _RegistrationTriage;
            }
            set
            {
                _RegistrationTriage = value;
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
    }
}
