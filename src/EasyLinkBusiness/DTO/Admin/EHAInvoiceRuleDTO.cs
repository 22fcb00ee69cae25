namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// A job invoice rule (EHAInvoiceRule) with the name of its client
    /// </summary>
    public class EHAInvoiceRuleDTO
    {
        public int ID { get; set; }
        public int? ClientCompanyID { get; set; }
        public string ClientName { get; set; }
        public bool? AlreadyDone { get; set; }
        public int? AmountGT { get; set; }
        public int? AmountLT { get; set; }
        public bool? JobSheetUploaded { get; set; }
        public bool Status { get; set; }
    }
}
