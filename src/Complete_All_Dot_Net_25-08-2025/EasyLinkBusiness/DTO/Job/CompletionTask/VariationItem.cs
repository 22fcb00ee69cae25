namespace EasyLinkBusiness.DTO.Job.CompletionTask
{
    public class VariationItem
    {
        public decimal AdditionalHours { get; set; }
        public string AdditionalHoursDescription { get; set; }
        public decimal AdditionalHoursPrice { get; set; }
        public decimal AdditionalPartsPrice { get; set; }
        public string AdditionalPartsDescription { get; set; }
        public decimal TotalVariationPrice { get; set; }
        public bool VariationAccepted { get; set; }
        public decimal DiscountAmount { get; set; }
    }
}
