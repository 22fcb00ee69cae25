namespace EasyLinkBusiness.Models
{
    using System;
    
    public class ClientOfficeAddress : UOWPatternLib.EntityBase
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ClientOfficeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StreetNo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StreetName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _StreetTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _SuburbID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _CityID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _StateID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _CountryID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PostCode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _AddressTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _rowguid;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClientOffice _ClientOffice;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuCountryState _MenuCountryState;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuCountryStateCitySuburb _MenuCountryStateCitySuburb;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuStreetType _MenuStreetType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuCountry _MenuCountry;

    	public ClientOfficeAddress()
        {
        }
    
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

        public int ClientOfficeID
        {
            get
            {


                return _ClientOfficeID;

            }

            set
            {
                _ClientOfficeID = value;
            }
        }

        public string StreetNo
        {
            get
            {


                return _StreetNo;

            }

            set
            {
                _StreetNo = value;
            }
        }

        public string StreetName
        {
            get
            {


                return _StreetName;

            }

            set
            {
                _StreetName = value;
            }
        }

        public Nullable<int> StreetTypeID
        {
            get
            {


                return _StreetTypeID;

            }

            set
            {
                _StreetTypeID = value;
            }
        }

        public Nullable<int> SuburbID
        {
            get
            {


                return _SuburbID;

            }

            set
            {
                _SuburbID = value;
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

        public Nullable<int> StateID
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

        public Nullable<int> CountryID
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

        public int AddressTypeID
        {
            get
            {


                return _AddressTypeID;

            }

            set
            {
                _AddressTypeID = value;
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

        public virtual ClientOffice ClientOffice
        {
            get
            {


                return _ClientOffice;
            }

            set
            {
                _ClientOffice = value;
            }
        }

        public virtual MenuCountryState MenuCountryState
        {
            get
            {


                return _MenuCountryState;
            }

            set
            {
                _MenuCountryState = value;
            }
        }

        public virtual MenuCountryStateCitySuburb MenuCountryStateCitySuburb
        {
            get
            {


                return _MenuCountryStateCitySuburb;
            }

            set
            {
                _MenuCountryStateCitySuburb = value;
            }
        }

        public virtual MenuStreetType MenuStreetType
        {
            get
            {


                return _MenuStreetType;
            }

            set
            {
                _MenuStreetType = value;
            }
        }

        public virtual MenuCountry MenuCountry
        {
            get
            {


                return _MenuCountry;
            }

            set
            {
                _MenuCountry = value;
            }
        }

    }
}
