using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class ProductMetaDataDTO
    { 
        private int mSubscriptionProductID;
        private int mProductID;
        private int? mClientStatusID;
        private DateTime? mRenewalDate;
        private string mChangeStatus;

        public ProductMetaDataDTO()
        {
        }

        #region Properties
        public int SubscriptionProductID
        {
            get { return mSubscriptionProductID; }
            set { mSubscriptionProductID = value; }
        }

        public int ProductID
        {
            get { return mProductID; }
            set { mProductID = value; }
        }

        public int? ClientStatusID
        {
            get { return mClientStatusID; }
            set { mClientStatusID = value; }
        }

        public DateTime? RenewalDate
        {
            get { return mRenewalDate; }
            set { mRenewalDate = value; }
        }

        public string ChangeStatus
        {
            get { return mChangeStatus; }
            set { mChangeStatus = value; }
        }
        #endregion
    }
}
