using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.CRM
{
    public class BRARETRARenewalTransferFileDTO
    {
        private int mSeq;
        private string mNotification;
        private string mMemberNo;

        private int mMemberID;
        private int mMemberProductID;
        private int mProductID;
        private int mClientProductID; //BRARETRA Product ID

        private string mProduct;
        private int? mClientStatusID;
        private string mClientStatus;

        private DateTime mRenewalDate;
        private DateTime? mLastModified;

        private string mRenewalFormat;

        public BRARETRARenewalTransferFileDTO()
        {
        }

        #region Properties
        [Column("Sequence", 21)]
        public int Sequence
        {
            get { return mSeq; }
            set { mSeq = value; }
        }

        [Column("Notification Type", 35)]
        public string NotificationType
        {
            get { return mNotification; }
            set { mNotification = value; }
        }

        [Column("Club Membership Number", 35)]
        public string ClubMembershipNumber
        {
            get { return mMemberNo; }
            set { mMemberNo = value; }
        }

        [Column("Subscriber Id", 35)]
        public int SubscriberID
        {
            get { return mMemberID; }
            set { mMemberID = value; }
        }

        [Column("Policy Id", 35)]
        public int PolicyID
        {
            get { return mMemberProductID; }
            set { mMemberProductID = value; }
        }

        public int  RealProductID
        {
            get { return mProductID; }
            set { mProductID = value; }
        }

        [Column("Product Id", 35)]
        public int ProductID
        {
            get { return mClientProductID; }
            set { mClientProductID = value; }
        }

        [Column("Product", 35)]
        public string Product
        {
            get { return mProduct; }
            set { mProduct = value; }
        }

        public int? ClientStatusID
        {
            get { return mClientStatusID; }
            set { mClientStatusID = value; }
        }

        [Column("Status", 35)]
        public string Status
        {
            get { return mClientStatus; }
            set { mClientStatus = value; }
        }

        public DateTime SubscriptionEndDate
        {
            get { return mRenewalDate; }
            set { mRenewalDate = value; }
        }

        public DateTime? LastModified
        {
            get { return mLastModified; }
            set { mLastModified = value; }
        }

        [Column("Last Modified", 35)]
        public string LastModifiedFormatted
        {
            get
            {
                if (mLastModified.HasValue)
                    return mLastModified.Value.ToString("yyyyMMddTHH:mm:ss");
                else
                    return string.Empty;
            }
        }

        [Column("Subscription End Date", 35)]
        public string SubscriptionEndDateFormatted
        {
            get { return mRenewalDate.ToString("ddMMyyyy"); }
        }

        List<int> mAddessIDs;
        public List<int> AddressIDs
        { 
            get { return mAddessIDs; }
            set { mAddessIDs = value; }
        }
        #endregion
    }
}
