namespace EasyLinkBusiness.DTO.Admin
{
    public class UserPermissionDTO
    {

        #region methods

        public UserPermissionDTO()
        {
        }

        #endregion

        #region class properites

        private int mPermissionID;
        public int PermissionID
        {
            get { return mPermissionID; }
            set { mPermissionID = value; }
        }

        private int mHeaderID;
        public int HeaderID
        {
            get { return mHeaderID; }
            set { mHeaderID = value; }
        }

        private string mPermissionName;
        public string PermissionName
        {
            get { return mPermissionName; }
            set { mPermissionName = value; }
        }

        private string mHeaderName;
        public string HeaderName
        {
            get { return mHeaderName; }
            set { mHeaderName = value; }
        }

        private bool mGranted;
        public bool Granted
        {
            get { return mGranted; }
            set { mGranted = value; }
        }
        #endregion

    }
}
