using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberRenewalDTO
    {

        private int mMemberID;
        private DateTime mRenewalDueDate;
        private DateTime mInsertedDate;


        public MemberRenewalDTO()
        {

        }

        public int MemberID
        {
            get
            {
                return mMemberID;
            }
            set
            {
                mMemberID = value;
            }
        }


        public DateTime RenewalDueDate
        {
            get
            {
                return mRenewalDueDate;
            }
            set
            {
                mRenewalDueDate = value;
            }
        }

        public DateTime InsertedDate
        {
            get
            {
                return mInsertedDate;
            }
            set
            {
                mInsertedDate = value;
            }
        }
    }

}
