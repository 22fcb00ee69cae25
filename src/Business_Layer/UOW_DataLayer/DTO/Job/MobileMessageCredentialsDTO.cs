namespace EasyLinkBusiness.DTO.Job
{
    public class MobileMessageCredentialsDTO
    {
        private int mCompanyID;
        private string mSMSUserName;
        private string mSMSPassword;
        private string mMMSUserName;
        private string mMMSPassword;

        public MobileMessageCredentialsDTO()
        {

        }

        public int CompanyID
        {
            get { return mCompanyID; }
            set { mCompanyID = value; }
        }

        public string SMSUserName
        {
            get { return mSMSUserName; }
            set { mSMSUserName = value; }
        }

        public string SMSPassword
        {
            get { return mSMSPassword; }
            set { mSMSPassword = value; }
        }

        public string MMSUserName
        {
            get { return mMMSUserName; }
            set { mMMSUserName = value; }
        }

        public string MMSPassword
        {
            get { return mMMSPassword; }
            set { mMMSPassword = value; }
        }
    }
}
