namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// A job type group (MenuJobTypeGroup) for the job type group editor
    /// </summary>
    public class JobTypeGroupDTO
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string ExternalName { get; set; }
        public int? CompanyID { get; set; }
        public int ListOrder { get; set; }
        public bool Status { get; set; }
    }
}
