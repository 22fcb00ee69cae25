namespace EasyLinkBusiness.DTO.EasyBuild
{
    public class SimpleSuburb
    {
        private int _ID;
        private string _Name;
        private string _Postcode;
        private int _StateID;
        private string _StateName;
        private int _CountryID;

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

        public string Postcode
        {
            get { return _Postcode; }
            set { _Postcode = value; }
        }

        public int StateID
        {
            get { return _StateID; }
            set { _StateID = value; }
        }

        public string StateName
        {
            get { return _StateName; }
            set { _StateName = value; }
        }

        public int CountryID
        {
            get { return _CountryID; }
            set { _CountryID = value; }
        }
    }

    public class BaseSuburb
    {
        private int _ID;
        private string _Name;
        private string _Postcode;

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

        public string Postcode
        {
            get { return _Postcode; }
            set { _Postcode = value; }
        }
    }
}
