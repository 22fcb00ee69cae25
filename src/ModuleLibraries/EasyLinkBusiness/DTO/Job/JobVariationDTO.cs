using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobVariationDTO
    {
        public int JobID;
        public int JobTypeGroupID;
        public int JobPriceType;
        public int ClientID;
        public string VariationLabel;
        public List<JobVariationItemDTO> Labour;
        public List<JobVariationItemDTO> Parts;

        public decimal CustomerMarkup;
        public decimal CustomerDiscount;
        public JobVariationDTO()
        {
            this.Labour = new List<JobVariationItemDTO>();
            this.Parts = new List<JobVariationItemDTO>();
        }
    }
    public class JobVariationItemDTO
    {
        public string Description;
        public decimal? Quantity;
        public decimal? Cost;
        public bool IsReduction;

        public decimal PriceToCustomer;
        public decimal PriceToCustomerDiscounted;
        public decimal PriceToCustomerExGST;
        public decimal PriceToCustomerBase;
    }
}
