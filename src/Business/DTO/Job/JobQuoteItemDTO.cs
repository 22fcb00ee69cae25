namespace EasyLinkBusiness.DTO.Job
{
    public class JobQuoteItemDTO
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public JobQuoteItemDTO() { }

        /// <summary>
        /// the description of the item
        /// </summary>
        private string mDesc;
        public string Description
        {
            get { return mDesc; }
            set { mDesc = value; }
        }

        private int mType;
        public int ItemTypeID
        {
            get { return mType; }
            set { mType = value; }
        }

        private decimal mPrice;
        /// <summary>
        /// the price to be charged for the product
        /// </summary>
        public decimal Price
        {
            get { return mPrice; }
            set { mPrice = value; }
        }

        private decimal mCost;
        /// <summary>
        /// the cost of the item to Easylink
        /// </summary>
        public decimal Cost
        {
            get { return mCost; }
            set { mCost = value; }
        }

        private int mQty;
        /// <summary>
        /// the quantity required
        /// </summary>
        public int Quantity
        {
            get { return mQty; }
            set { mQty = value; }
        }
    }
}
