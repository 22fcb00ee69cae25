namespace EasyLinkBusiness.DTO.CRM
{
    public class TriageAddressListDTO
    {
        private int _ID;
        private string mStreetNumber;
        private string mStreetName;
        private bool mBilling;
        private string mStreetType;
        private string mSuburb;
        private string mState;
        private string mPostcode;
        private int mOccupanceID;
        private string mOccupance;
        private string _StreetSuffix;

        public TriageAddressListDTO()
        {
        }

        #region Properties
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string StreetNumber
        {
            get { return mStreetNumber; }
            set { mStreetNumber = value; }
        }

        public string StreetName
        {
            get { return mStreetName; }
            set { mStreetName = value; }
        }

        public bool BillingAddress
        {
            get { return mBilling; }
            set { mBilling = value; }
        }

        public string StreetType
        {
            get { return mStreetType; }
            set { mStreetType = value; }
        }

        public string Suburb
        {
            get { return mSuburb; }
            set { mSuburb = value; }
        }

        public string State
        {
            get { return mState; }
            set { mState = value; }
        }

        public string Postcode
        {
            get { return mPostcode; }
            set { mPostcode = value; }
        }

        public int OccupanceID
        {
            get { return mOccupanceID; }
            set { mOccupanceID = value; }
        }
     
        public string Occupance
        {
            get { return mOccupance; }
            set { mOccupance = value; }
        }

        public string StreetSuffix
        {
            get { return _StreetSuffix; }
            set { _StreetSuffix = value; }
        }
        #endregion
    }
}
