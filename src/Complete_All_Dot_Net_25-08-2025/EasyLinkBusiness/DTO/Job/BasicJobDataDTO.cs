using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class BasicJobDataDTO
    {
        public int JobID { get; set; }
        public string Job_No { get; set; }
        public string CallerName { get; set; }
        public string JobAddress { get; set; }
        public string JobAddressSuburb { get; set; }
        public string JobAddressPostcode { get; set; }
        public Nullable<int> WorkTypeId { get; set; }
        public Nullable<int> ClientCompanyID { get; set; }

        public string JobSiteAddress
        {
            get
            {
                return (this.JobAddress + " " + this.JobAddressSuburb).Trim();
            }
        }
    }
}
