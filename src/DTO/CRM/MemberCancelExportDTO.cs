using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberCancelExportDTO
    {
        #region " Fields "
        private string mSubscriptionID;
        private string mSubscriptionProductID;
        private string mProductType;
        private string mStartDate;
        private string mCancelDate;
        #endregion

        #region " Constructors "

        public MemberCancelExportDTO()
        {
        }

        #endregion

        #region " Properties "

        [Column("Subscription ID", 15)]
        public string SubscriptionID
        {
            get
            {
                return mSubscriptionID;
            }
            set
            {
                mSubscriptionID = value;
            }
        }
        [Column("Subscription Product ID", 21)]
        public string SubscriptionProductID
        {
            get
            {
                return mSubscriptionProductID;
            }
            set
            {
                mSubscriptionProductID = value;
            }
        }
        [Column("Product Type", 21)]
        public string ProductType
        {
            get
            {
                return mProductType;
            }
            set
            {
                mProductType = value;
            }
        }
        [Column("Start Date", 12)]
        public string StartDate
        {
            get
            {
                return mStartDate;
            }
            set
            {
                mStartDate = value;
            }
        }
        [Column("Cancel Date", 22)]
        public string CancelDate
        {
            get
            {
                return mCancelDate;
            }
            set
            {
                mCancelDate = value;
            }
        }
        #endregion

    }
}
