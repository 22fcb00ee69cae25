using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Job.SWMS
{
    public class DTOSWMSHazard
    {
        public int HazardID;
        public string Hazard;
        public bool SelectedByDefault;
        public List<DTOSWMSDetail> SWMSDetails;

        public DTOSWMSHazard()
        {
            SWMSDetails = new List<DTOSWMSDetail>();
        }
    }
}
