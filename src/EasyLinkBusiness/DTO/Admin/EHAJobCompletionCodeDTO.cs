namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// A job completion code (EHAJobCompletionCode) with the name of its client
    /// </summary>
    public class EHAJobCompletionCodeDTO
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public int ListOrder { get; set; }
        public bool Status { get; set; }
        public int? ClientCompanyID { get; set; }
        public string ClientName { get; set; }
    }
}
