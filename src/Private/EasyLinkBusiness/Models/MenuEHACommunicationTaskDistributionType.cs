namespace EasyLinkBusiness.Models
{
    public class MenuEHACommunicationTaskDistributionType : UOWPatternLib.EntityBase
    {
        private int _HandlerID;
        private string _Name;
        private bool _Status;
		private MenuEHACommunicationTaskHandler _MenuEHACommunicationTaskHandler;

        public int HandlerID
        {
            get { return _HandlerID; }
            set { _HandlerID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public virtual MenuEHACommunicationTaskHandler MenuEHACommunicationTaskHandler
        {
            get { return _MenuEHACommunicationTaskHandler; }
            set { _MenuEHACommunicationTaskHandler = value; }
        }
    }
}
