using EasyLinkBusiness.Models;
using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class vw_EHAUserTechnicianAllocationDTO : vw_DALDEFENUserTechnicianAllocation
    {
        private DateTime? _LoggedInToday;

        public vw_EHAUserTechnicianAllocationDTO() { }

        public DateTime? LoggedInToday
        {
            get => _LoggedInToday;
            set => _LoggedInToday = value;
        }
    }
}
