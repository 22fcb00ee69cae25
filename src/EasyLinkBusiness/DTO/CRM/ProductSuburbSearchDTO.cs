namespace EasyLinkBusiness.DTO.CRM
{
    public class ProductSuburbSearchDTO
    {
        private string mSuburbName;
        private string mPostcode;

        private int mSuburbID;

        private bool mFound;

        /// <summary>
        /// if false, then either Suburb Data does not exist for the Client &amp; State combination
        /// or the Suburb searched for, does not exist in their data.
        /// </summary>
        private bool mCovered;

        public ProductSuburbSearchDTO()
        {
        }

        #region Properties

        public string SuburbName
        {
            get { return mSuburbName; }
            set { mSuburbName = value; }
        }

        public string Postcode
        {
            get { return mPostcode; }
            set { mPostcode = value; }
        }

        public int SuburbID
        {
            get { return mSuburbID; }
            set { mSuburbID = value; }
        }

        public bool Found
        {
            get { return mFound; }
            set { mFound = value; }
        }

        public bool Covered
        {
            get { return mCovered; }
            set { mCovered = value; }
        }
        #endregion
    }
}
