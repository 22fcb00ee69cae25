using System.Collections.Generic;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SelectedSuburbCategoryDataDTO : IParseToBaseJSON
    {
        public int SuburbID { get; set; }
        public string Name { get; set; }
        public string State { get; set; }
        public string Postcode { get; set; }
        public List<SelectedSuburbCategoryItemDTO> Categories { get; set; }
        public string NotFoundValidatorKey { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var dto = DataTransferBaseJSON.CreateNewTransferBase();
            if (SuburbID == 0)
            {
                dto.Status = false;
                dto.ErrorMessages.Add(NotFoundValidatorKey, "Selected suburb not found");
            }
            else
            {
                dto.Data.Add("SuburbLongName", Name + " " + State + ", " + Postcode);
                dto.Data.Add("SuburbID", SuburbID);
                dto.Data.Add("CategoryTypes", Categories);
                dto.Status = true;
            }

            return dto;
        }
    }

    public class SelectedSuburbCategoryItemDTO
    {
        public int CategoryTypeID { get; set; }
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
    }
}
