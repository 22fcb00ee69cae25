namespace EasyLinkBusiness.DTO.Product.ClientCompletionEmailTemplateRule
{
    public class ClientCompletionEmailJobDataDTO
    {
        private int _ClientCompanyID; 
        private string _JobTypeCode; 
        private bool _JoinedAtIncident; 
        private string _JobAddress;
        private string _Job_No;
        
        public ClientCompletionEmailJobDataDTO()
        {
        }

        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        public string JobTypeCode
        {
            get { return _JobTypeCode; }
            set { _JobTypeCode = value; }
        }

        public bool JoinedAtIncident
        {
            get { return _JoinedAtIncident; }
            set { _JoinedAtIncident = value; }
        }

        public string JobAddress
        {
            get { return _JobAddress; }
            set { _JobAddress = value; }
        }

        public string Job_No
        {
            get { return _Job_No; }
            set { _Job_No = value; }
        }

    }
}
