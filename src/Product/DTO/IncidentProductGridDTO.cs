using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class IncidentProductGridDTO
    {
        private int _ID;
        private string mCode;
        private decimal mPrice;
        private decimal mCost;
        private int mQuantity;
        private decimal mPriceTotal;
        private decimal mCostTotal;
        private string mUser;
        private DateTime mInserted;
        private string mDesc;

        public IncidentProductGridDTO()
        {
        }
        
        #region properties
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string ProductCode
        {
            get { return mCode; }
            set { mCode = value; }
        }

        public decimal Price
        {
            get { return mPrice; }
            set { mPrice = value; }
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

        public decimal PriceTotal
        {
            get { return mPriceTotal; }
            set { mPriceTotal = value; }
        }

        public decimal CostTotal
        {
            get { return mCostTotal; }
            set { mCostTotal = value; }
        }

        public string UserName
        {
            get { return mUser; }
            set { mUser = value; }
        }

        public DateTime Inserted
        {
            get { return mInserted; }
            set { mInserted = value; }
        }

        public string Description
        {
            get { return mDesc; }
            set { mDesc = value; }
        }

        public string CostFormatted
        {
            get { 
                return mCost.ToString("c");
            }
        }

        public string PriceFormatted
        {
            get
            {
                return mPrice.ToString("c");
            }
        }

        public string TotalPriceFormatted
        {
            get
            {
                return mPriceTotal.ToString("c");
            }
        }

        public string TotalCostFormatted
        {
            get
            {
                return mCostTotal.ToString("c");
            }
        }

        public string InsertDateFormatted
        {
            get
            {
                return mInserted.ToString("d MMM yyyy h:mm tt");
            }
        }
        #endregion properties
    }
}
