using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class RenewMemberProductDTO
    {
        private int mMemberProductID;
        private DateTime mRenewalDate;
        private bool mActivateNow;
        private string mChangeStatus;
        private DateTime? mNewRenewalDate; //when activating and no renewal date provided, this will be used as the new memberproduct.renewaldate

        public RenewMemberProductDTO()
        {
        }

        #region Properties
        public int MemberProductID
        {
            get { return mMemberProductID; }
            set { mMemberProductID = value; }
        }

        public DateTime PassedInRenewalDate
        {
            get { return mRenewalDate; }
            set { mRenewalDate = value; }
        }

        public bool ActivateNow
        {
            get { return mActivateNow; }
            set { mActivateNow = value; }
        }

        public string ChangeStatus
        {
            get { return mChangeStatus; }
            set { mChangeStatus = value; }
        }

        public DateTime? NewRenewalDate
        {
            get { return mNewRenewalDate; }
            set { mNewRenewalDate = value; }
        }
        #endregion
    }
}
