namespace EasyLinkBusiness.DTO.Job
{
    public class JobQuoteItemInfieldDTO
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public JobQuoteItemInfieldDTO() { }

        private string mDesc;
        /// <summary>
        /// the description of the infield
        /// </summary>
        public string Description
        {
            get { return mDesc; }
            set { mDesc = value; }
        }

        private decimal mPrice;
        /// <summary>
        /// the price to be charged for the infield item
        /// </summary>
        public decimal Price
        {
            get { return mPrice; }
            set { mPrice = value; }
        }

        private decimal mCost;
        /// <summary>
        /// the cost of the infield item to Easylink
        /// </summary>
        public decimal Cost
        {
            get { return mCost; }
            set { mCost = value; }
        }

        private decimal mQty;
        /// <summary>
        /// the quantity of the infield item
        /// </summary>
        public decimal Quantity
        {
            get { return mQty; }
            set { mQty = value; }
        }
    }
}
