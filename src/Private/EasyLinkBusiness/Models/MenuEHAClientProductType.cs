namespace EasyLinkBusiness.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MenuEHAClientProductType : UOWPatternLib.EntityBase
    {
        private int _ID;
        private string _Name;
        private bool _Status;
        private int _ListOrder;
        private int _ModifiedByID;
        private System.DateTime _LastModified;
        private HashSet<MenuEHAClientProduct> _MenuEHAClientProduct;
		private Users _Users;

        public MenuEHAClientProductType()
        {
            this.MenuEHAClientProduct = new HashSet<MenuEHAClientProduct>();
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

        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public int ListOrder
        {
            get { return _ListOrder; }
            set { _ListOrder = value; }
        }

        public int ModifiedByID
        {
            get { return _ModifiedByID; }
            set { _ModifiedByID = value; }
        }

        public System.DateTime LastModified
        {
            get { return _LastModified; }
            set { _LastModified = value; }
        }

        public virtual HashSet<MenuEHAClientProduct> MenuEHAClientProduct
        {
            get { return _MenuEHAClientProduct; }
            set { _MenuEHAClientProduct = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }
    }
}
