namespace EasyLinkBusiness.DTO.Product.ClientCompletionEmailTemplateRule
{
    using System.Runtime.Serialization;

    using EasyLinkGlobals;
    using EasyLinkBusiness.CRMData;


    [DataContract(Namespace = "")]
    public class ClientCompletionEmailTemplateDefaultDTO
    {
        private int _ClientCompanyID;
        private string _DefaultEmailTemplateName;
        private string _DefaultFooterImageName;
        private string _DefaultFromEmailAddress;
        private string _DefaultEmailSubject;
        private string _DefaultHeaderImageName;

        public ClientCompletionEmailTemplateDefaultDTO()
        {
        }

        [DataMember]
        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        [DataMember]
        public string DefaultEmailTemplateName
        {
            get { return _DefaultEmailTemplateName; }
            set { _DefaultEmailTemplateName = value; }
        }

        [DataMember]
        public string DefaultFooterImageName
        {
            get { return _DefaultFooterImageName; }
            set { _DefaultFooterImageName = value; }
        }

        [DataMember]
        public string DefaultFromEmailAddress
        {
            get { return _DefaultFromEmailAddress; }
            set { _DefaultFromEmailAddress = value; }
        }

        [DataMember]
        public string DefaultEmailSubject
        {
            get { return _DefaultEmailSubject; }
            set { _DefaultEmailSubject = value; }
        }

        [DataMember]
        public string DefaultHeaderImageName
        {
            get { return _DefaultHeaderImageName; }
            set { _DefaultHeaderImageName = value; }
        }

    }
}
