namespace EasyLinkBusiness.CRMData
{
    using System;
    using System.Collections.Generic;
    using UOWPatternLib;

    public class MenuTransferType : EntityBase
    {
        #region Public Constructors
        
        public MenuTransferType()
        {
            this.TransferAction = new HashSet<TransferAction>();
            this.TransferItems = new HashSet<TransferItems>();
        }

        #endregion
        #region Public Properties
        
        public virtual HashSet<TransferAction> TransferAction
        {
            get
            {
                return this._TransferAction;
            }
            set
            {
                this._TransferAction = value;
            }
        }

        public virtual HashSet<TransferItems> TransferItems
        {
            get
            {
                return this._TransferItems;
            }
            set
            {
                this._TransferItems = value;
            }
        }

        #endregion
        #region Private Fields
        
        private int _ID;

        private string _Name;

        private string _Format;

        private bool _Status;

        private int _ListOrder;

        private System.Nullable<int> _ClientCompanyID;

        private HashSet<TransferAction> _TransferAction;

        private HashSet<TransferItems> _TransferItems;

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

        public string Format
        {
            get
            {
                return ((System.String)(this._Format));
            }
            set
            {
                this._Format = value;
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

        public int ListOrder
        {
            get
            {
                return ((System.Int32)(this._ListOrder));
            }
            set
            {
                this._ListOrder = value;
            }
        }

        public System.Nullable<int> ClientCompanyID
        {
            get
            {
                return ((System.Nullable<System.Int32>)(this._ClientCompanyID));
            }
            set
            {
                this._ClientCompanyID = value;
            }
        }

        #endregion
    }
}
