using System;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
    public class JobTypeGroupClientProduct : EntityBase
    {
        private int _ID;
        private int _JobTypeGroupID;
        private int _ClientSubscriptionProductID;
        private bool _IsDeleted;
        private int _InsertedByID;
        private System.DateTime _InsertedDate;
        private MenuClientSubscriptionProduct _MenuClientSubscriptionProduct;

        public JobTypeGroupClientProduct()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int JobTypeGroupID
        {
            get { return _JobTypeGroupID; }
            set { _JobTypeGroupID = value; }
        }

        public int ClientSubscriptionProductID
        {
            get { return _ClientSubscriptionProductID; }
            set { _ClientSubscriptionProductID = value; }
        }

        public bool IsDeleted
        {
            get { return _IsDeleted; }
            set { _IsDeleted = value; }
        }

        public int InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }

        public System.DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public virtual MenuClientSubscriptionProduct MenuClientSubscriptionProduct
        {
            get { return _MenuClientSubscriptionProduct; }
            set { _MenuClientSubscriptionProduct = value; }
        }
    }
}
