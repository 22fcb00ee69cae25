namespace EasyLinkBusiness.DTO.Job
{
    public class JobPumpDTO
    {
        public int jobID;
        public int? EasyBuildJobID;
        public JobPumpDTO()
        {}
    }
}
