namespace EasyLinkBusiness.DTO.Job
{
    public class JobCompletionCodeDTO
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int ListOrder { get; set; }
        public bool IsMaterialSpend { get; set; }
    }
}
