using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Job
{
     public  class JobMemberSearchDetailDTO:IParseToBaseJSON
    {
        /// <summary>
        /// Emergency call details
        /// </summary>
        private EHAJobView _Job;
 
        public EHAJobView Job
        {
            get { return _Job; }
            set { _Job = value; }
        } 
        /// <summary>
        /// easylink Job details
        /// </summary>
        private vw_DALDEFEN_EBJobDetails _EBJob;

        public vw_DALDEFEN_EBJobDetails EBJob
        {
            get { return _EBJob; }
            set { _EBJob = value; }
        }

        private MenuEHAJobViewStatus _Status;

        public MenuEHAJobViewStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private MenuEHAWorkType _Work;

        public MenuEHAWorkType Work
        {
            get { return _Work; }
            set { _Work = value; }
        }
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON transfer = DataTransferBaseJSON.CreateNewTransferBase();
            if (Job == null)
            {
                transfer.Status = false;
                transfer.ErrorMessages.Add("valAddJobFatal", "Job not found for ID");
                transfer.ErrorMessages.Add("valFatal", "Job not found for ID");
                return transfer;
            }
            transfer.Status = true;
            transfer.Data.Add("ID", Job.ID);
            transfer.Data.Add("JobNo", Job.Job_No);

            transfer.Data.Add("ProjectID", EBJob == null ? string.Empty : EBJob.ProjectID);
            transfer.Data.Add("JRCVD", Job.JRCVD_DateTime.HasValue ? Job.JRCVD_DateTime.Value.ToString("d MMM yyyy HH:mm") : string.Empty);
            transfer.Data.Add("SiteAddress", Job.Address + " " + Job.Suburb + " " + Job.PostCode);
            transfer.Data.Add("CallerName", Job.CallerName);
            transfer.Data.Add("Status", Status == null ? string.Empty : Status.Description);
            transfer.Data.Add("WorkType", Work == null ? string.Empty : Work.Name);
            
            return transfer;
        }
    }
}
