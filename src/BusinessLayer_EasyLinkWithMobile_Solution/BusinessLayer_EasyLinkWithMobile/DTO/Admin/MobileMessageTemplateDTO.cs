namespace EasyLinkBusiness.DTO.Admin
{
    public class MobileMessageTemplateDTO
    {
        public int ID { get; set; }
        public int MessageTypeID { get; set; }
        public string MessageType { get; set; }
        public string TemplateName { get; set; }
        public bool Status { get; set; }
        public string SMSContent { get; set; }
        public string MMSContent { get; set; }
        public string MMSSubject { get; set; }
        public int ContactTypeID { get; set; }
        public string ContactType { get; set; }
        public int ContactPreferenceID { get; set; }
        public string ContactPreference { get; set; }
        public bool RelatesToDefaultConfig { get; set; }
        public string RelatedConfigDescription { get; set; }
    }
}
