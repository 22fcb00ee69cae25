namespace EasyLinkBusiness.DTO.Admin
{
    public class ETAAdminDTO
    {
        #region Member Variables

        private int _ID;
        private int _zoneID;
        private string _zoneName;
        private int _jobTypeGroupID;
        private string _jobTypeGroupCode;
        private int _eta;
        private int _listOrder;
        private string _StateName;
        private bool _ETANotSet;

        #endregion

        #region Properties

        public int ID { get { return _ID; } set { _ID = value; } }
        public int ZoneID { get { return _zoneID; } set { _zoneID = value; } }
        public string Zone { get { return _zoneName; } set { _zoneName = value; } }
        public int JobTypeGroupID { get { return _jobTypeGroupID; } set { _jobTypeGroupID = value; } }
        public string Code { get { return _jobTypeGroupCode; } set { _jobTypeGroupCode = value; } }
        public int ETA { get { return _eta; } set { _eta = value; } }
        public int ListOrder { get { return _listOrder; } set { _listOrder = value; } }
        public string State { get { return _StateName; } set { _StateName = value; } }
        public bool ETANotSet { get { return _ETANotSet; } set { _ETANotSet = value; } }

        #endregion
    }
}
