namespace EasyLinkBusiness.DTO.EasyBuild
{
    public class SimpleState
    {
        private int _ID;
        private string _Name;
        private string _LongName;
        private int _CountryID;
        private string _TimeZoneInfoID;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string LongName
        {
            get { return _LongName; }
            set { _LongName = value; }
        }

        public int CountryID
        {
            get { return _CountryID; }
            set { _CountryID = value; }
        }

        public string TimeZoneInfoID
        {
            get { return _TimeZoneInfoID; }
            set { _TimeZoneInfoID = value; }
        }
    }
}
