using EasyLinkBusiness.DTO.JSON;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Config
{
    public class ScheduledExtractParamControlsDTO : IParseToBaseJSON
    {
        public List<ScheduledExtractControlDTO> Controls { get; set; }

        public ScheduledExtractParamControlsDTO ()
        {
            this.Controls = new List<ScheduledExtractControlDTO>();
        }

        public DataTransferBaseJSON ParseToBaseJSON ()
        {
            var data = new DataTransferBaseJSON();
            data.Data.Add("Controls", this.Controls);
            data.Status = true;
            return data;
        }
    }
}
