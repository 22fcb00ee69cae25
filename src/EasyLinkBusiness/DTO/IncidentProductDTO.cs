using EasyLinkBusiness.Models;
using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class IncidentProductDTO
    {
        private int _ID;
        private int mJobID;
        private int? mClientProductID;
        private string mProductCode;
        private string mProductDescription;
        private decimal mPrice;
        private decimal mPriceTotal;
        private decimal mCost;
        private int mQuantity;
        private int mInsertedByID;
        private DateTime mInsertedByDate;
        private bool mIsCallOutProduct;

        public IncidentProductDTO()
        {
        }

        #region properties
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int JobID
        {
            get { return mJobID; }
            set { mJobID = value; }
        }

        public int? ClientProductID
        {
            get { return mClientProductID; }
            set { mClientProductID = value; }
        }

        public string ProductCode
        {
            get { return mProductCode; }
            set { mProductCode = value; }
        }

        public string ProductDescription
        {
            get { return mProductDescription; }
            set { mProductDescription = value; }
        }

        public decimal Price
        {
            get { return mPrice; }
            set { mPrice = value; }
        }

        public decimal PriceTotal
        {
            get { return mPriceTotal; }
            set { mPriceTotal = value; }
        }

        public decimal Cost
        {
            get { return mCost; }
            set { mCost = value; }
        }

        public int Quantity
        {
            get { return mQuantity; }
            set { mQuantity = value; }
        }

        public int InsertedByID
        {
            get { return mInsertedByID; }
            set { mInsertedByID = value; }
        }

        public DateTime InsertedByDate
        {
            get { return mInsertedByDate; }
            set { mInsertedByDate = value; }
        }

        public bool IsCallOutProduct
        {
            get { return mIsCallOutProduct; }
            set { mIsCallOutProduct = value; }
        }

        #endregion properties
    }
}
