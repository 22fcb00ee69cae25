namespace EasyLinkBusiness.DTO.Admin
{
    public class JobTypeDTO
    {
        #region Members

        private int mID;
        private string mCode;
        private int? mJobTypeGroupID;
        private int? mListOrder;

        #endregion

        #region Properties

        public int ID { get { return mID; } set { mID = value; } }
        public string Code { get { return mCode; } set { mCode = value; } }
        public int? JobTypeGroupID { get { return mJobTypeGroupID; } set { mJobTypeGroupID = value; } }
        public int? ListOrder { get { return mListOrder; } set { mListOrder = value; } }

        #endregion
    }
}
