using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DTO.Product.ClientCompletionEmailTemplateRule;
using EasyLinkBusiness.Models;
using System;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Product
{
    public class ClientRulesDS
    {
        private int _UserID;
        private int? _SessionID;

        public ClientRulesDS(int userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        public ClientCompletionEmailTemplateNameDTO GetCompletionEmailTemplateByJobID(string defaultTemplateName, string defaultFooterImageName, string defaultFromEmail, string defaultSubject, int jobID)
        {
            ClientCompletionEmailJobDataDTO completionEmailJobData = null;
            ClientCompletionEmailTemplateNameDTO completionEmailTemplateName = new ClientCompletionEmailTemplateNameDTO(defaultTemplateName, defaultFooterImageName, defaultSubject, defaultFromEmail);

            bool proceedWithDefaults = true;

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                JobRepository jobRepository = new JobRepository(unitOfWork);

                completionEmailJobData = jobRepository.GetQueryByID(jobID)
                    .Where(j => j.ClientCompanyID.HasValue && string.IsNullOrEmpty(j.JobType) == false)
                    .Select(j =>
                    new ClientCompletionEmailJobDataDTO()
                    {
                        ClientCompanyID = j.ClientCompanyID.Value,
                        JobTypeCode = j.JobType,
                        JoinedAtIncident = j.JoinedAtIncident,
                        JobAddress = j.Address,
                        Job_No = j.Job_No
                    }).FirstOrDefault();

                if (completionEmailJobData == null)
                    proceedWithDefaults = false;
            }

            ClientCompletionEmailTemplateRulesDTO rules = ApplicationSettingAS.GetCompletionEmailTemplateRules();

            if (rules == null)
                proceedWithDefaults = false;

            if (proceedWithDefaults)
            {
                completionEmailTemplateName = rules.GetDefaultNames(completionEmailJobData.ClientCompanyID, completionEmailTemplateName, completionEmailJobData);

                if (rules.AnyRules())
                {
                    ClientCompletionEmailTemplateRuleDTO specificRule = null;

                    //Match Client & Job but * for Job Is Joined
                    specificRule = rules.RulesWhere(r => r.ClientCompanyID == completionEmailJobData.ClientCompanyID
                                                        && r.JobTypeCode.Equals("*")
                                                        && r.JoinedAtIncidentJob == completionEmailJobData.JoinedAtIncident).FirstOrDefault();
                    //Match Client & Job Type | JobIsJoined percindent on being the same

                    if (specificRule == null)
                    {
                        specificRule = rules.RulesWhere(r => r.ClientCompanyID == completionEmailJobData.ClientCompanyID
                                                    && completionEmailJobData.JobTypeCode.Equals(r.JobTypeCode, StringComparison.CurrentCultureIgnoreCase)
                                                    && r.JoinedAtIncidentJob == completionEmailJobData.JoinedAtIncident).FirstOrDefault();

                    }

                    completionEmailTemplateName.ApplyRule(specificRule, completionEmailJobData);
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(defaultTemplateName))
                    throw new NullReferenceException("No Default Job Completion Email Template Name provided.");
            }

            return completionEmailTemplateName;
        }
    }
}
