using System.Collections.Generic;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.CRM
{
    public class SubscriptionMetaDataDTO
    {
        private int mMemberID;
        private string mClientMemberNo;
        private List<AddressMetaDataDTO> mAddresses;
        private List<ProductMetaDataDTO> mProducts;

        private List<EasyLinkBusiness.CRMData.MenuClientSubscriptionProduct> mProductSource;
        private List<EasyLinkKVP<int, string>> mClientStatuses;

        private int mClientCompanyID;

        public SubscriptionMetaDataDTO()
        {
        }

        #region Properties
        public int MemberID
        {
            get { return mMemberID; }
            set { mMemberID = value; }
        }

        public string ClientMemberNo
        {
            get { return mClientMemberNo; }
            set { mClientMemberNo = value; }
        }

        public List<AddressMetaDataDTO> Addresses
        {
            get { return mAddresses; }
            set { mAddresses = value; }
        }

        public List<ProductMetaDataDTO> Products
        {
            get { return mProducts; }
            set { mProducts = value; }
        }

        public List<EasyLinkBusiness.CRMData.MenuClientSubscriptionProduct> ProductLookup
        {
            get { return mProductSource; }
            set { mProductSource = value; }
        }

        public List<EasyLinkKVP<int, string>> ClientStatusLookup
        {
            get { return mClientStatuses; }
            set { mClientStatuses = value; }
        }

        public int ClientCompanyID
        {
            get { return mClientCompanyID; }
            set { mClientCompanyID = value; }
        }
        #endregion
    }
}
