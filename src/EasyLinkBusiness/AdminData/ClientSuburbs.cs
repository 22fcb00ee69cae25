namespace EasyLinkBusiness.AdminData
{
    public class ClientSuburbs
    {
        int mID;
        int mSuburbID;
        int mStateID;
        int mClientID;
        string mSuburbName;
        string mStateName;
        string mPostcode;
        
        public ClientSuburbs()
        {

        }
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        public int SuburbID
        {
            get { return mSuburbID; }
            set { mSuburbID = value; }
        }

        public int StateID
        {
            get { return mStateID; }
            set { mStateID = value; }
        }
        public int ClientCompanyID
        {
            get { return mClientID; }
            set { mClientID = value; }
        }
        public string SuburbName
        {
            get { return mSuburbName; }
            set { mSuburbName = value; }
        }

        public string StateName
        {
            get { return mStateName; }
            set { mStateName = value; }
        }

        public string Postcode
        {
            get { return mPostcode; }
            set { mPostcode = value; }
        }

    }

}
