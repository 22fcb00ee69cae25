namespace EasyLinkBusiness.DTO.Job
{
    public class JobQuoteItemClientProductDTO
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public JobQuoteItemClientProductDTO() { }
        
        private int mProductID;
        /// <summary>
        /// the ID of the client product to be quoted
        /// </summary>
        public int ProductID
        {
            get { return mProductID; }
            set { mProductID = value; }
        }

        private int mQuantity;
        /// <summary>
        /// the quantity of the client product to be quoted
        /// </summary>
        public int Quantity
        {
            get { return mQuantity; }
            set { mQuantity = value; }
        }    
    }
}
