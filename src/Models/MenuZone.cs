using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuZone : EntityBase
    {
        private int _ID;
        private string _Name;
        private Nullable<int> _StateID;
        private bool _Status;
        private System.Guid _rowguid;
        private HashSet<MenuCountryStateCitySuburb> _MenuCountryStateCitySuburb;

        public MenuZone()
        {
            this.MenuCountryStateCitySuburb = new HashSet<MenuCountryStateCitySuburb>();
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Nullable<int> StateID
        {
            get { return _StateID; }
            set { _StateID = value; }
        }

        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public System.Guid rowguid
        {
            get { return _rowguid; }
            set { _rowguid = value; }
        }

        public virtual HashSet<MenuCountryStateCitySuburb> MenuCountryStateCitySuburb
        {
            get { return _MenuCountryStateCitySuburb; }
            set { _MenuCountryStateCitySuburb = value; }
        }
    }
}
