namespace EasyLinkBusiness.CRMData
{
    using System;
    using UOWPatternLib;
    
    public class ProductManager : EntityBase
    {
        #region Public Constructors
        
        public ProductManager()
        {
        }

        #endregion
        #region Public Properties
        
        public virtual MenuClientSubscriptionProduct MenuClientSubscriptionProduct
        {
            get
            {
                return this._MenuClientSubscriptionProduct;
            }
            set
            {
                this._MenuClientSubscriptionProduct = value;
            }
        }

        #endregion
        #region Private Fields
        
        private int _ID;

        private int _ClientCompanyID;

        private bool _Status;

        private int _InsertedByID;

        private System.DateTime _InsertedDate;

        private string _Name;

        private string _Email;

        private string _ImportCode;

        private int _ProductID;

        private MenuClientSubscriptionProduct _MenuClientSubscriptionProduct;

        #endregion
        #region Public Properties
        
        public int ID
        {
            get
            {
                return ((System.Int32)(this._ID));
            }
            set
            {
                this._ID = value;
            }
        }

        public int ClientCompanyID
        {
            get
            {
                return ((System.Int32)(this._ClientCompanyID));
            }
            set
            {
                this._ClientCompanyID = value;
            }
        }

        public bool Status
        {
            get
            {
                return ((System.Boolean)(this._Status));
            }
            set
            {
                this._Status = value;
            }
        }

        public int InsertedByID
        {
            get
            {
                return ((System.Int32)(this._InsertedByID));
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
                return ((System.DateTime)(this._InsertedDate));
            }
            set
            {
                this._InsertedDate = value;
            }
        }

        public string Name
        {
            get
            {
                return ((System.String)(this._Name));
            }
            set
            {
                this._Name = value;
            }
        }

        public string Email
        {
            get
            {
                return ((System.String)(this._Email));
            }
            set
            {
                this._Email = value;
            }
        }

        public string ImportCode
        {
            get
            {
                return ((System.String)(this._ImportCode));
            }
            set
            {
                this._ImportCode = value;
            }
        }

        public int ProductID
        {
            get
            {
                return ((System.Int32)(this._ProductID));
            }
            set
            {
                this._ProductID = value;
            }
        }

        #endregion
    }
}
