namespace EasyLinkBusiness.DTO.Product.ClientCompletionEmailTemplateRule
{
    using System;

    using System.Runtime.Serialization;

    using EasyLinkGlobals;
    using EasyLinkBusiness.CRMData;


    [DataContract(Namespace = "")]
    public class ClientCompletionEmailTemplateRuleDTO
    {
        private int _ClientCompanyID;
        private bool _JoinedAtIncidentJob;
        private string _JobTypeCode;
        private string _EmailTemplateName;
        private string _FooterImageName;
        private string _FromEmailAddress;
        private string _EmailSubject;
        private string _HeaderImageName;

        public ClientCompletionEmailTemplateRuleDTO()
        {
        }

        [DataMember]
        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        [DataMember]
        public Boolean JoinedAtIncidentJob
        {
            get { return _JoinedAtIncidentJob; }
            set { _JoinedAtIncidentJob = value; }
        }

        [DataMember]
        public string JobTypeCode
        {
            get { return _JobTypeCode; }
            set { _JobTypeCode = value; }
        }

        [DataMember]
        public string EmailTemplateName
        {
            get { return _EmailTemplateName; }
            set { _EmailTemplateName = value; }
        }

        [DataMember]
        public string FooterImageName
        {
            get { return _FooterImageName; }
            set { _FooterImageName = value; }
        }

        [DataMember]
        public string FromEmailAddress
        {
            get { return _FromEmailAddress; }
            set { _FromEmailAddress = value; }
        }

        [DataMember]
        public string EmailSubject
        {
            get { return _EmailSubject; }
            set { _EmailSubject = value; }
        }

        [DataMember]
        public string HeaderImageName
        {
            get { return _HeaderImageName; }
            set { _HeaderImageName = value; }
        }

    }
}
