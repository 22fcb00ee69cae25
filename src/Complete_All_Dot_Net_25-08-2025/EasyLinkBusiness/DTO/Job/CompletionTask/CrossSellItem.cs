namespace EasyLinkBusiness.DTO.Job.CompletionTask
{
    public class CrossSellItem
    {
        public string ExternalServiceID { get; set; }
    }
}
