using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobDataForManualSMSLoadingDTO
    {
        #region constructor
        public JobDataForManualSMSLoadingDTO()
        { }
        #endregion constructor

        #region properties
        public int JobID { get; set; }
        public string Job_No { get; set; }
        public string Address { get; set; }
        public string Suburb { get; set; }
        public string Postcode { get; set; }
        public Nullable<int> ClientCompanyID { get; set; }
        public Nullable<int> JobTypeID { get; set; }
        #endregion properties
    }
}
