using EasyLinkGlobals;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Config
{
    public class ScheduledExtractControlDTO
    {
        public string PropertyName { get; set; }
        public string ControlName { get; set; }
        public string ControlType { get; set; }
        public object Value { get; set; }
        public List<EasyLinkKVP<string, string>> Source { get; set; }
    }
}
