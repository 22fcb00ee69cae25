using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobVariationResultDTO : DataTransferBaseJSON
    {
        public JobVariationDTO VariationResult;
        public int QuoteHeaderID;
        public JobVariationResultDTO() { }
    }
}
