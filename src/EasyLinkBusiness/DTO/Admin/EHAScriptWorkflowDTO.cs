namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// A call-script workflow (EHAScriptWorkflow) with its client name and job type code
    /// </summary>
    public class EHAScriptWorkflowDTO
    {
        public int ID { get; set; }
        public int? ClientCompanyID { get; set; }
        public string ClientName { get; set; }
        public int? JobTypeID { get; set; }
        public string Code { get; set; }
        public int? ListOrder { get; set; }
        public string JobEvent { get; set; }
        public int? NodeID { get; set; }
        public int? StartNodeID { get; set; }
        public bool RequiresAJob { get; set; }
        public bool Status { get; set; }
        public string Title { get; set; }
        public bool CancelJob { get; set; }
    }
}
