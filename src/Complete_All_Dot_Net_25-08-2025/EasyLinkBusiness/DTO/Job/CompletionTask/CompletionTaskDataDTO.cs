using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Job.CompletionTask
{
    public class CompletionTaskDataDTO
    {
        public int JobID { get; set; }
        public string ExternalJobID { get; set; }
        public string JobReference { get; set; }
        public List<HomeServiceItem> Services { get; set; }
        public string SiteAddress { get; set; }
        public string CustomerName { get; set; }
        public string CompletionCode { get; set; }
        public DateTime ArrivalTimestamp { get; set; }
        public DateTime CompletionTimestamp { get; set; }
        public decimal QuotedPriceGSTEx { get; set; }
        public decimal FinalPriceGSTEx { get; set; }
        public decimal FinalDiscount { get; set; }
        public decimal FinalPriceGST { get; set; }
        public decimal FinalPriceGSTInc { get; set; }
        public bool AuthorityToProceed { get; set; }
        public bool AcceptanceOfWork { get; set; }
        public bool CertificateRequired { get; set; }
        public string PaymentReceipt { get; set; }
        public List<VariationItem> Variations { get; set; }
        public List<CrossSellItem> CrossSell { get; set; }
        public string CompletionReport { get; set; }
    }
}
