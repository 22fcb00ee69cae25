using System;
using System.Reflection;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.Models;
using LANTEVIAUtilitiesLibrary;

namespace EasyLinkBusiness.Utilities
{
    /// <summary>
    /// Fills a message template with the data of a job: every [COLUMN] of vw_DALDEFENJobSMSData
    /// (e.g. [JOBNO], [TECHNICIAN_FIRSTNAME]) is replaced by the job's value
    /// </summary>
    public class SMSTokeniser
    {
        private readonly int mJobID;
        private readonly int mTemplateID;
        private vw_DALDEFENJobSMSData mJobData;
        private EHAMessageTemplate mTemplate;

        public SMSTokeniser(int jobID, int templateID, vw_DALDEFENJobSMSData jobData = null, EHAMessageTemplate template = null)
        {
            mJobID = jobID;
            mTemplateID = templateID;
            mJobData = jobData;
            mTemplate = template;
        }

        public MobileMessageParameters.eMessageType GetMessageType()
        {
            Load();
            return (MobileMessageParameters.eMessageType)mTemplate.MessageTypeID;
        }

        public string TokeniseMessageForSMS()
        {
            Load();
            return Tokenise(mTemplate.SMSMessageContent);
        }

        internal TokenisedMessageForMMS TokeniseMessageForMMS()
        {
            Load();
            return new TokenisedMessageForMMS
            {
                MMSContent = Tokenise(mTemplate.MMSMessageContent),
                MMSSubject = Tokenise(mTemplate.MMSSubject)
            };
        }

        public string TokeniseSubjectForEmail()
        {
            Load();
            return Tokenise(string.IsNullOrWhiteSpace(mTemplate.MMSSubject) ? mTemplate.TemplateName : mTemplate.MMSSubject);
        }

        private void Load()
        {
            if (mJobData != null && mTemplate != null) return;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                if (mJobData == null)
                {
                    mJobData = new vw_JobSMSDataRepository(uow).getEntityByID(mJobID);
                    if (mJobData == null) throw new NullReferenceException("Could not find Job for ID: " + mJobID.ToString());
                }
                if (mTemplate == null)
                {
                    mTemplate = new MessageTemplateRepository(uow).getEntityByID(mTemplateID);
                    if (mTemplate == null) throw new NullReferenceException("Could not find message template for ID: " + mTemplateID.ToString());
                }
            }
        }

        private string Tokenise(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;

            foreach (PropertyInfo p in typeof(vw_DALDEFENJobSMSData).GetProperties())
            {
                string token = "[" + p.Name + "]";
                if (text.IndexOf(token, StringComparison.OrdinalIgnoreCase) < 0) continue;

                object value = p.GetValue(mJobData);
                text = text.Replace(token, value == null ? string.Empty : value.ToString(), StringComparison.OrdinalIgnoreCase);
            }
            return text;
        }
    }
}
