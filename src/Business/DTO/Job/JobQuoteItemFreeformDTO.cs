namespace EasyLinkBusiness.DTO.Job
{
    public class JobQuoteItemFreeformDTO
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public JobQuoteItemFreeformDTO() { }

        private string mDesc;
        /// <summary>
        /// the description of the freeform item
        /// </summary>
        public string Description
        {
            get { return mDesc; }
            set { mDesc = value; }
        }

        private decimal mPrice;
        /// <summary>
        /// the price to be charged for the freeform item
        /// </summary>
        public decimal Price
        {
            get { return mPrice; }
            set { mPrice = value; }
        }

        private decimal mCost;
        /// <summary>
        /// the cost of the freeform item to Easylink
        /// </summary>
        public decimal Cost
        {
            get { return mCost; }
            set { mCost = value; }
        }

        private int mQty;
        /// <summary>
        /// the quantity of the freeform item
        /// </summary>
        public int Quantity
        {
            get { return mQty; }
            set { mQty = value; }
        }
    }
}
