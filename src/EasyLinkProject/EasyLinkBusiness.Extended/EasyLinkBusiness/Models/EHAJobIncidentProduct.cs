#pragma warning disable 1591

namespace EasyLinkBusiness.Models
{
    using System;
    using System.Diagnostics;
    using UOWPatternLib;
    
    
    public class EHAJobIncidentProduct : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientProductID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ProductCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _Price;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _Cost;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _Quantity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsCalloutProduct;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAClientProduct _MenuEHAClientProduct;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobView _EHAJobView;
        
        public EHAJobIncidentProduct()
        {
        }
    
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }
    
        public int JobID
        {
            get
            {
                return this._JobID;
            }
            set
            {
                this._JobID = value;
            }
        }
    
        public Nullable<int> ClientProductID
        {
            get
            {
                return this._ClientProductID;
            }
            set
            {
                this._ClientProductID = value;
            }
        }
    
        public string ProductCode
        {
            get
            {
                return this._ProductCode;
            }
            set
            {
                this._ProductCode = value;
            }
        }
    
        public decimal Price
        {
            get
            {
                return this._Price;
            }
            set
            {
                this._Price = value;
            }
        }
    
        public decimal Cost
        {
            get
            {
                return this._Cost;
            }
            set
            {
                this._Cost = value;
            }
        }
    
        public int Quantity
        {
            get
            {
                return this._Quantity;
            }
            set
            {
                this._Quantity = value;
            }
        }
    
        public int InsertedByID
        {
            get
            {
                return this._InsertedByID;
            }
            set
            {
                this._InsertedByID = value;
            }
        }
    
        public System.DateTime InsertedDate
        {
            get
            {
                return this._InsertedDate;
            }
            set
            {
                this._InsertedDate = value;
            }
        }
    
        public bool IsCalloutProduct
        {
            get
            {
                return this._IsCalloutProduct;
            }
            set
            {
                this._IsCalloutProduct = value;
            }
        }
    
        public virtual MenuEHAClientProduct MenuEHAClientProduct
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
    
        public virtual EHAJobView EHAJobView
        {
            get
            {
                return this._EHAJobView;
            }
            set
            {
                this._EHAJobView = value;
            }
        }
    }
}
#pragma warning restore 1591
