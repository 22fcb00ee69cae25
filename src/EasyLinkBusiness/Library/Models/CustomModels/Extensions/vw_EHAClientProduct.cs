namespace EasyLinkBusiness.Models
{
    public class vw_EHAClientProduct : UOWPatternLib.EntityBase
    {
        public vw_EHAClientProduct()
        {
        }

        public int ID { get; set; }
        public int ClientCompanyID { get; set; }
        public string ExternalID { get; set; }
        public string ProductCode { get; set; }
        public string Description { get; set; }
        public decimal SalesPrice { get; set; }
        public decimal ContractorCost { get; set; }
        public int? JobTypeID { get; set; }
        public int? JobTypeGroupID { get; set; }
        public int? WorkTypeID { get; set; }
        public int ClientProductTypeID { get; set; }
        public bool Status { get; set; }
        public bool ZeroPriceJob { get; set; }
        public string Inclusions { get; set; }
        public string Exclusions { get; set; }
        public string Instructions { get; set; }
        public int? HomeScheduledPriceTypeID { get; set; }
        public decimal? CertificatePriceRule { get; set; }
        public decimal? EstimatedDuration { get; set; }
        public string ClientProductTypeName { get; set; }
        public string JobTypeName { get; set; }
        public string JobTypeGroupName { get; set; }
        public string HomeScheduledPriceTypeName { get; set; }
        public string WorkTypeName { get; set; }
    }
}
