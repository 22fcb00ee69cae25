namespace EasyLinkBusiness.DTO.Job.CompletionTask
{
    public class HomeServiceItem
    {
        public string ExternalServiceID { get; set; }
        public decimal? Discount { get; set; }
        public decimal Markup { get; set; }
    }
}
