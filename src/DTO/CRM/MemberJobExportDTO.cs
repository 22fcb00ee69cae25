using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberJobExportDTO
    {

        private string mCustomerID;
        private string mPartyID;
        private string mSubscriptionID;
        private string mJobID;
        private string mDateJobCompleted;
        private string mJobType;
        private string mJobTypeGroup;
        private string mJobCompletedCode;
        private string mProductType;

        private string mSubscriberFirstName;
        private string mSubscriberLastName;
        private string mLoyaltyLevel;

        public MemberJobExportDTO()
        {
        }

        #region " Properties "

        [Column("Customer ID", 12)]
        public string CustomerID
        {
            get
            {
                return mCustomerID;
            }
            set
            {
                mCustomerID = value;
            }
        }

        [Column("Party ID", 12)]
        public string PartyID
        {
            get
            {
                return mPartyID;
            }
            set
            {
                mPartyID = value;
            }
        }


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

        [Column("Job ID", 10)]
        public string JobID
        {
            get
            {
                return mJobID;
            }
            set
            {
                mJobID = value;
            }
        }

        [Column("Date Job Completed", 25)]
        public string DateJobCompleted
        {
            get
            {
                return mDateJobCompleted;
            }
            set
            {
                mDateJobCompleted = value;
            }
        }

        [Column("Job Type", 15)]
        public string JobType
        {
            get
            {
                return mJobType;
            }
            set
            {
                mJobType = value;
            }
        }

        [Column("Job Type Group", 15)]
        public string JobTypeGroup
        {
            get
            {
                return mJobTypeGroup;
            }
            set
            {
                mJobTypeGroup = value;
            }
        }

        [Column("Completed Code", 16)]
        public string JobCompletedCode
        {
            get
            {
                return mJobCompletedCode;
            }
            set
            {
                mJobCompletedCode = value;
            }
        }

        [Column("Product Type", 20)]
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

        [Column("Subscriber First Name", 25)]
        public string SubscriberFirstName
        {
            get
            {
                return mSubscriberFirstName;
            }
            set
            {
                mSubscriberFirstName = value;
            }
        }

        [Column("Subscriber Surname", 25)]
        public string SubscriberLastName
        {
            get
            {
                return mSubscriberLastName;
            }
            set
            {
                mSubscriberLastName = value;
            }
        }

        [Column("BRARETRA Loyalty Level", 20)]
        public string LoyaltyLevel
        {
            get
            {
                return mLoyaltyLevel;
            }
            set
            {
                mLoyaltyLevel = value;
            }
        }

        #endregion


    }

}
