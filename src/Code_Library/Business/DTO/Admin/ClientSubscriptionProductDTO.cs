namespace EasyLinkBusiness.DTO.Admin
{
    public class ClientSubscriptionProductDTO
    {
        private int mProductID;
        private string mProductName;
        private int mClientCompanyID;
        private string mClientCompanyName;

        public ClientSubscriptionProductDTO() { }

        public int ProductID
        {
            get
            {
                return mProductID;
            }
            set
            {
                mProductID = value;
            }
        }
        public string ProductName
        {
            get
            {
                return mProductName;
            }
            set
            {
                mProductName = value;
            }
        }
        public int ClientCompanyID
        {
            get
            {
                return mClientCompanyID;
            }
            set
            {
                mClientCompanyID = value;
            }
        }
        public string ClientCompanyName
        {
            get
            {
                return mClientCompanyName;
            }
            set
            {
                mClientCompanyName = value;
            }
        }
    }
}
