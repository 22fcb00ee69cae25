using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Config
{
    public class SearchOverrideGridDTO : IParseToBaseJSON
    {
        public List<SearchOverrideGridItemDTO> SearchOverrides { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON ()
        {
            var data = new DataTransferBaseJSON();
            data.Data.Add("DodgySuburbs", this.SearchOverrides);
            data.Status = true;
            return data;
        }
    }

    public class SearchOverrideGridItemDTO
    {
        public int OverrideID { get; set; }
        public string DodgySuburb { get; set; }
        public string GoodSuburb { get; set; }
        public int SuburbID { get; set; }
    }
}
