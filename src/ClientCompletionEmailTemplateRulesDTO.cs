namespace EasyLinkBusiness.DTO.Product.ClientCompletionEmailTemplateRule
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.Runtime.Serialization;

    using EasyLinkGlobals;
    using EasyLinkBusiness.CRMData;


    [DataContract(Namespace = "")]
    public class ClientCompletionEmailTemplateRulesDTO
    {
        private List<ClientCompletionEmailTemplateDefaultDTO> _EmailTemplateDefaults;
        private List<ClientCompletionEmailTemplateRuleDTO> _EmailTemplateRules;

        public ClientCompletionEmailTemplateRulesDTO()
        {
        }

        [DataMember]
        public List<ClientCompletionEmailTemplateDefaultDTO> EmailTemplateDefaults
        {
            get { return _EmailTemplateDefaults; }
            set { _EmailTemplateDefaults = value; }
        }

        [DataMember]
        public List<ClientCompletionEmailTemplateRuleDTO> EmailTemplateRules
        {
            get { return _EmailTemplateRules; }
            set { _EmailTemplateRules = value; }
        }


        public Boolean AnyRules()
        {
            if (EmailTemplateRules == null)
                return false;

            return EmailTemplateRules.Any();
        }

        public Boolean AnyDefaults()
        {
            if (EmailTemplateDefaults == null)
                return false;

            return EmailTemplateDefaults.Any();
        }

        public IEnumerable<ClientCompletionEmailTemplateRuleDTO> RulesWhere(Func<ClientCompletionEmailTemplateRuleDTO, bool> predicate)
        {
            if (EmailTemplateRules == null)
                return Enumerable.Empty<ClientCompletionEmailTemplateRuleDTO>();

            return EmailTemplateRules.Where(predicate);
        }

        public IEnumerable<ClientCompletionEmailTemplateDefaultDTO> DefaultsWhere(Func<ClientCompletionEmailTemplateDefaultDTO, bool> predicate)
        {
            if (EmailTemplateDefaults == null)
                return Enumerable.Empty<ClientCompletionEmailTemplateDefaultDTO>();

            return EmailTemplateDefaults.Where(predicate);
        }

        protected internal ClientCompletionEmailTemplateNameDTO GetDefaultNames(int clientCompanyID, ClientCompletionEmailTemplateNameDTO defaultNames, ClientCompletionEmailJobDataDTO jobData)
        {
            if (defaultNames == null)
                throw new NullReferenceException("Default completion email names object not initialised when getting default email values");

            if (String.IsNullOrWhiteSpace(defaultNames.EmailTemplateName))
                throw new NullReferenceException("No Default Job Completion Email Template Name provided when getting default email values");
            if (String.IsNullOrWhiteSpace(defaultNames.FromEmailAddress))
                throw new NullReferenceException("No Default Job Completion Email From Address provided when getting default email values");
            if (String.IsNullOrWhiteSpace(defaultNames.EmailSubject))
                throw new NullReferenceException("No Default Job Completion Email Subject provided when getting default email values");

            if (AnyDefaults() == false)
                return defaultNames;

            ClientCompletionEmailTemplateDefaultDTO defaultRule = DefaultsWhere(d => d.ClientCompanyID == clientCompanyID).FirstOrDefault();
            if (defaultRule == null)
                return defaultNames;

            if (String.IsNullOrWhiteSpace(defaultRule.DefaultEmailTemplateName) == false)
                defaultNames.EmailTemplateName = defaultRule.DefaultEmailTemplateName;

            defaultNames.FooterImageName = defaultRule.DefaultFooterImageName;
            defaultNames.HeaderImageName = defaultRule.DefaultHeaderImageName;

            if (String.IsNullOrWhiteSpace(defaultRule.DefaultEmailSubject) == false)
                defaultNames.EmailSubject = defaultRule.DefaultEmailSubject;

            defaultNames.EmailSubject = defaultNames.EmailSubject.Replace("[JOBADDRESS]", jobData.JobAddress);
            defaultNames.EmailSubject = defaultNames.EmailSubject.Replace("[JOB_NO]", jobData.Job_No);

            if (String.IsNullOrWhiteSpace(defaultRule.DefaultFromEmailAddress) == false)
                defaultNames.FromEmailAddress = defaultRule.DefaultFromEmailAddress;

            return defaultNames;
        }

        protected internal String Serialise()
        {
            if ((EmailTemplateRules == null) && (EmailTemplateDefaults == null))
                return null;

            if (EmailTemplateDefaults == null)
                EmailTemplateDefaults = new List<ClientCompletionEmailTemplateDefaultDTO>();
            if (EmailTemplateRules == null)
                EmailTemplateRules = new List<ClientCompletionEmailTemplateRuleDTO>();

            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            using (System.IO.StringWriter writer = new System.IO.StringWriter())
            {
                ser.Serialize(writer, this);

                return writer.ToString();
            }
        }

        protected internal static ClientCompletionEmailTemplateRulesDTO Deserialize(String serializedString)
        {
            if (String.IsNullOrWhiteSpace(serializedString))
                return null;

            ClientCompletionEmailTemplateRulesDTO rules = new ClientCompletionEmailTemplateRulesDTO();
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(rules.GetType());

            using (System.IO.StringReader reader = new System.IO.StringReader(serializedString))
            {
                return (ClientCompletionEmailTemplateRulesDTO)ser.Deserialize(reader);
            }
        }

    }
    
}
