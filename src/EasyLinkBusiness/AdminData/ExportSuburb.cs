namespace EasyLinkBusiness.AdminData
{
    public class ExportSuburb
    {
        string mSuburbName;
        string mStateName;
        string mPostcode;

        
        public ExportSuburb()
        {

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
