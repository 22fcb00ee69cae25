using System.Collections.Generic;
using EasyLinkGlobals;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.CRM
{
    public class ProductManagerClientTriageDTO : IParseToBaseJSON
    {

        public ProductManagerClientTriageDTO()
        {
        }

        public bool TriageEnabled { get; set; }
        public List<EasyLinkKVP<int, string>> ProductsForDDL { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON()
        {

            DataTransferBaseJSON dto = new DataTransferBaseJSON();
            dto.Data.Add("IsTriageEnabled", TriageEnabled);

            List<EasyLinkKVP<int, string>> productsDDL = new List<EasyLinkKVP<int, string>>();

            productsDDL.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });
            productsDDL.Add(new EasyLinkKVP<int, string> { Key = -1, Value = "Do Nothing. I will set this up manually" });

            if (ProductsForDDL != null)
            {
                productsDDL.AddRange(ProductsForDDL);
            }

            dto.Data.Add("Products", productsDDL);
            dto.Status = true;

            return dto;

        }
    }
}
