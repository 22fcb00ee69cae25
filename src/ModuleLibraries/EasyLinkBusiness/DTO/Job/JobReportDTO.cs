namespace EasyLinkBusiness.DTO.Job
{
    public class JobReportDTO
    {
        public JobInfieldDTO jobInfieldDTO;
        
        string _productName;
        string _completionCode;
        string _contractorNote;
        string _CustomerMemberNo;


        public string productName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string completionCode
        {
            get { return _completionCode; }
            set { _completionCode = value; }
        }

        public string contractorNote
        {
            get { return _contractorNote; }
            set { _contractorNote = value; }
        }

        public string CustomerMemberNo
        {
            get { return _CustomerMemberNo; }
            set { _CustomerMemberNo = value; }
        }

        public JobReportDTO()
        {
            this.jobInfieldDTO = new JobInfieldDTO();
        }
    }
}
