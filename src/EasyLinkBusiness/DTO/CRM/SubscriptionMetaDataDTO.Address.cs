namespace EasyLinkBusiness.DTO.CRM
{
    public class AddressMetaDataDTO
    {
        int mAddressID;
        string mMnemonic;
        int? mProductID;
        string _DPID;

        public AddressMetaDataDTO()
        {
        }

        #region Properties
        public int AddressID
        {
            get { return mAddressID; }
            set { mAddressID = value; }
        }

        public string Mnemonic
        {
            get { return mMnemonic; }
            set { mMnemonic = value; }
        }

        public int? ProductID
        {
            get { return mProductID; }
            set { mProductID = value; }
        }

        public string DeliveryProductID
        {
            get { return _DPID; }
            set { _DPID = value; }
        }

        #endregion
    }
}
