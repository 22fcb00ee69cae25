namespace EasyLinkBusiness.DTO.Product.ClientCompletionEmailTemplateRule
{
    using System;

    public class ClientCompletionEmailTemplateNameDTO
    {
        private string _EmailTemplateName;
        private string _FooterImageName;
        private string _FromEmailAddress;
        private string _EmailSubject;
        private string _HeaderImageName;

        public string EmailTemplateName
        {
            get { return _EmailTemplateName; }
            set { _EmailTemplateName = value; }
        }

        public string FooterImageName
        {
            get { return _FooterImageName; }
            set { _FooterImageName = value; }
        }

        public string FromEmailAddress
        {
            get { return _FromEmailAddress; }
            set { _FromEmailAddress = value; }
        }

        public string EmailSubject
        {
            get { return _EmailSubject; }
            set { _EmailSubject = value; }
        }

        public string HeaderImageName
        {
            get { return _HeaderImageName; }
            set { _HeaderImageName = value; }
        }

        public ClientCompletionEmailTemplateNameDTO()
        {
        }

        public ClientCompletionEmailTemplateNameDTO(String emailTemplateName, String footerImageName, String emailSubject, String fromEmailAddress)
        {
            EmailTemplateName = emailTemplateName;

            FooterImageName = footerImageName;
            if (String.IsNullOrWhiteSpace(FooterImageName))
                FooterImageName = String.Empty;

            EmailSubject = emailSubject;

            FromEmailAddress = fromEmailAddress;
        }

        protected internal ClientCompletionEmailTemplateNameDTO ApplyRule(ClientCompletionEmailTemplateRuleDTO rule, ClientCompletionEmailJobDataDTO jobData)
        {
            if (rule != null)
            {
                if (String.IsNullOrWhiteSpace(rule.EmailTemplateName) == false)
                    EmailTemplateName = rule.EmailTemplateName;

                if (String.IsNullOrWhiteSpace(rule.FooterImageName) == false)
                    FooterImageName = rule.FooterImageName;

                if (String.IsNullOrWhiteSpace(rule.EmailSubject) == false)
                    EmailSubject = rule.EmailSubject;

                if (String.IsNullOrWhiteSpace(rule.HeaderImageName) == false)
                    HeaderImageName = rule.HeaderImageName;

                EmailSubject = EmailSubject.Replace("[JOBADDRESS]", jobData.JobAddress);
                EmailSubject = EmailSubject.Replace("[JOB_NO]", jobData.Job_No);

                if (String.IsNullOrWhiteSpace(rule.FromEmailAddress) == false)
                    FromEmailAddress = rule.FromEmailAddress;
            }
            return this;
        }
    }
}
