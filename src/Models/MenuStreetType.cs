using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MenuStreetType : EntityBase
    {
        private int _ID;
        private string _Code;
        private string _Name;
        private Nullable<int> _ListOrder;
        private bool _Status;
        private System.Guid _rowguid;
        private HashSet<ClientOfficeAddress> _ClientOfficeAddress;

        public MenuStreetType()
        {
            this.ClientOfficeAddress = new HashSet<ClientOfficeAddress>();
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public Nullable<int> ListOrder
        {
            get { return _ListOrder; }
            set { _ListOrder = value; }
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

        public virtual HashSet<ClientOfficeAddress> ClientOfficeAddress
        {
            get { return _ClientOfficeAddress; }
            set { _ClientOfficeAddress = value; }
        }
    }
}
