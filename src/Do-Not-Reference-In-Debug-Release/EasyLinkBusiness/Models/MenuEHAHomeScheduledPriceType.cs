using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace EasyLinkBusiness.Models
{
    using UOWPatternLib;


    public class MenuEHAHomeScheduledPriceType : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _DisplayName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ModifiedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _LastModified;
    
        public int ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
    
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
    
        public string DisplayName
        {
            get { return this._DisplayName; }
            set { this._DisplayName = value; }
        }
    
        public bool Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
    
        public int ListOrder
        {
            get { return this._ListOrder; }
            set { this._ListOrder = value; }
        }
    
        public int ModifiedByID
        {
            get { return this._ModifiedByID; }
            set { this._ModifiedByID = value; }
        }
    
        public System.DateTime LastModified
        {
            get { return this._LastModified; }
            set { this._LastModified = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MenuEHAClientProduct> _MenuEHAClientProduct;
        public virtual HashSet<MenuEHAClientProduct> MenuEHAClientProduct
        {
            get
            {
                return this._MenuEHAClientProduct;
            }
            set
            {
                this._MenuEHAClientProduct = value;
            }
        }
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        public virtual Users Users
        {
            get
            {
                return this._Users;
            }
            set
            {
                this._Users = value;
            }
        }

        public MenuEHAHomeScheduledPriceType()
        {
            this.MenuEHAClientProduct = new HashSet<MenuEHAClientProduct>();
        }
    }
}
