using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
    public class ClientCompanySettings : EntityBase
    {
        private int _ID;
        private int _ClientCompanyID;
        private bool _ForceAcceptTriageContact;

        public ClientCompanySettings()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        public bool ForceAcceptTriageContact
        {
            get { return _ForceAcceptTriageContact; }
            set { _ForceAcceptTriageContact = value; }
        }
    }
}
