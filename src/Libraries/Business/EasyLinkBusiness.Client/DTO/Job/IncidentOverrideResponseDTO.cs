namespace EasyLinkBusiness.DTO.Job
{
    public class IncidentOverrideResponseDTO
    {
        private bool mOkToEmail;
        private int mJobID;
        private string mJobNo;
        private string mClaimID;
        private int mMemberID;
        private int mMemberProductID;
        private string mMemberName;
        private string mMemberNo;
        private string mLevel;
        private string mManagerOnCall;
        private string mComment;

        public IncidentOverrideResponseDTO()
        {
        }

        public bool OkToEmail
        {
            get { return mOkToEmail; }
            set { mOkToEmail = value; }
        }

        public int JobID
        {
            get { return mJobID; }
            set { mJobID = value; }
        }

        public string JobNo
        {
            get { return mJobNo; }
            set { mJobNo = value; }
        }

        public string ClaimID
        {
            get { return mClaimID; }
            set { mClaimID = value; }
        }

        public int MemberID
        {
            get { return mMemberID; }
            set { mMemberID = value; }
        }

        public int MemberProductID
        {
            get { return mMemberProductID; }
            set { mMemberProductID = value; }
        }

        public string MemberName
        {
            get { return mMemberName; }
            set { mMemberName = value; }
        }

        public string MemberNo
        {
            get { return mMemberNo; }
            set { mMemberNo = value; }
        }

        public string MembershipLevel
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        public string ManagerOnCall
        {
            get { return mManagerOnCall; }
            set { mManagerOnCall = value; }
        }

        public string ManagerComment
        {
            get { return mComment; }
            set { mComment = value; }
        }

    }
}
