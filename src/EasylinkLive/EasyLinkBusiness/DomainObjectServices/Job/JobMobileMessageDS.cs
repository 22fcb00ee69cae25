#region
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkGlobals;
using EasyLinkBusiness.Utilities;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.ProductSMSConfig;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DTO.Job;
#endregion
namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public class JobMobileMessageDS
    {

        int _UserID = 0;
        int? _SessionID = (int?)null;

        public JobMobileMessageDS(int userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        public List<EasyLinkKVP<string, string>> GetManualSMSTemplatesForDDL(Boolean addBlank, int? clientCompanyID, int? jobTypeID)
        {
            List<EasyLinkKVP<string, string>> retVal = new List<EasyLinkKVP<string, string>>();
            if (addBlank)
                retVal.Add(new EasyLinkKVP<string, string> { Key = "0", Value = "" });

            using (UnitOfWorkMC UOW = new UnitOfWorkMC())
            {
                ProductSMSConfigRepository _Repo = new ProductSMSConfigRepository(UOW);

                //Add templates that apply to all clients
                retVal.AddRange(_Repo.GetQuery()
                    .Where(c => c.EHAEventID == (int)EHAEvent.CUSTOM_MESSAGE && c.ClientCompanyID.HasValue.Equals(false))
                    .Select(c => new EasyLinkKVP<string, string>
                    {
                        Key = c.EHAMessageTemplateID.ToString(),
                        Value = c.EHAMessageTemplate.TemplateName
                    }).ToList());

                if (clientCompanyID.HasValue)
                {
                    //Add templates for the client that are not restricted to any job type
                    retVal.AddRange(_Repo.GetQuery()
                        .Where(c => c.EHAEventID == (int)EHAEvent.CUSTOM_MESSAGE && c.ClientCompanyID.HasValue && c.ClientCompanyID.Value == clientCompanyID.Value &&
                            c.EHAProductMessageConfigJobType.Any() == false)
                        .Select(c => new EasyLinkKVP<string, string>
                        {
                            Key = c.EHAMessageTemplateID.ToString(),
                            Value = c.EHAMessageTemplate.TemplateName
                        }).ToList());

                    if (jobTypeID.HasValue)
                    {
                        //Add templates that exactly match the clientCompanyID and jobTypeID
                        retVal.AddRange(_Repo.GetQuery()
                            .Where(c => c.EHAEventID == (int)EHAEvent.CUSTOM_MESSAGE && c.ClientCompanyID.HasValue && c.ClientCompanyID.Value == clientCompanyID.Value &&
                                c.EHAProductMessageConfigJobType.Where(jt => jt.JobTypeID == jobTypeID.Value).Any())
                            .Select(c => new EasyLinkKVP<string, string>
                            {
                                Key = c.EHAMessageTemplateID.ToString(),
                                Value = c.EHAMessageTemplate.TemplateName
                            }).ToList());
                    }
                }
            }

            retVal = retVal.Distinct(new EasyLinkKVPEqualityComparerOnKey()).ToList();

            return retVal;
        }

        public string GetContactMobileNumber(int jobID, EHAEvent eventID, int? clientCompanyID, int? jobTypeID)
        {
            string contactPhone = string.Empty;

            //Determine the message template that applies to this messaging event
            EHAMessageTemplate messageTemplate = GetMessageTemplateByEvent(eventID, clientCompanyID, jobTypeID);

            if (messageTemplate != null)
                contactPhone = GetContactMobileNumber(jobID, messageTemplate);

            return contactPhone;
        }

        public SMSMessageDTO RefreshMessageArgumentCache(int jobID, SMSMessageDTO argumentCache, int queueInsertedByID)
        {
            if (!argumentCache.Validate())
            {
                using (UnitOfWorkMC UOW = new UnitOfWorkMC())
                {
                    vw_JobSMSDataRepository _Repo = new vw_JobSMSDataRepository(UOW);
                    vw_DALDEFENJobSMSData jobSmsData = _Repo.getEntityByID(jobID);

                    if (jobSmsData == null) { throw new NullReferenceException("Could not find Job for ID: " + jobID.ToString()); }

                    argumentCache = argumentCache.RefreshJobInfo(jobSmsData);

                    //Determine the message template that applies to this messaging event
                    if (!argumentCache.TemplateID.HasValue || argumentCache.IsTokenisationRequired())
                    {
                        EHAMessageTemplate messageTemplate = GetMessageTemplateByEvent(argumentCache.SMSEvent, jobSmsData.CLIENTCOMPANY_ID, jobSmsData.JOBTYPE_ID);
                        if (messageTemplate != null && argumentCache.TemplateID.HasValue == false)
                            { argumentCache.TemplateID = messageTemplate.ID; }
                        if (messageTemplate == null && argumentCache.TemplateID.HasValue)
                            { messageTemplate = new DataAccess.Repository.Admin.MessageTemplateRepository(UOW).getEntityByID(argumentCache.TemplateID.Value); }

                        SMSTokeniser tokeniser = new SMSTokeniser(jobID, messageTemplate.ID, jobSmsData, messageTemplate);
                        argumentCache = argumentCache.RefreshMessageTokenisation(
                            tokeniser,
                            GetContactMobileNumber(jobID, messageTemplate, jobSmsData));
                    }

                    //Determine if the CurrentImage needs to be refreshed
                    if (argumentCache.DoesImageNeedToBeRefreshed())
                    {
                        if (jobSmsData.TECHNICIAN_ID.HasValue)
                        {
                            Boolean ImageReleased = UserAS.GetUserImageClearedForRelease(jobSmsData.TECHNICIAN_ID.Value);
                            byte[] image = UserAS.GetUserImage(jobSmsData.TECHNICIAN_ID.Value);
                            argumentCache = argumentCache.RefreshImage(image, ImageReleased);
                        }
                    }

                    //Determine if SenderName needs to be refreshed
                    if (String.IsNullOrWhiteSpace(argumentCache.SenderName))
                        { argumentCache.SenderName = UserAS.GetFullName(queueInsertedByID); }

                    argumentCache.CountryID = setArgumentCacheCountry(UOW, jobID, argumentCache);
                }
            }

            return argumentCache;
        }

        public SMSMessageDTO RefreshArgumentCacheCountry(int jobId, SMSMessageDTO argumentCache)
        {
            using (var uow = new UnitOfWorkMC())
            {
                argumentCache.CountryID = setArgumentCacheCountry(uow, jobId, argumentCache);
            }

            return argumentCache;
        }

        private int setArgumentCacheCountry(MultiContextUnitOfWork uow, int jobId, SMSMessageDTO argumentCache)
        {
            if (argumentCache.CountryID == 0)
            {
                var countryHelper = new CountryStateHelper(uow);
                argumentCache.CountryID = countryHelper.GetCountryIDByJobID(jobId);
            }

            return argumentCache.CountryID;
        }

        public SMSMessageDTO RefreshMessageArgumentCacheForDebugEmail(int jobID, SMSMessageDTO argumentCache, int queueInsertedByID)
        {
            if (!argumentCache.ValidateForEmail())
            {
                //===== First fill in details NORMALLY
                argumentCache = RefreshMessageArgumentCache(jobID, argumentCache, queueInsertedByID);


                //===== Then fill any holes that only matter if this is going to an Email
                //---- SenderEmail
                if (String.IsNullOrWhiteSpace(argumentCache.SenderEmail))
                    { argumentCache.SenderEmail = UserAS.GetEmailAddress(queueInsertedByID); }

                if (String.IsNullOrWhiteSpace(argumentCache.Subject))
                {
                    vw_DALDEFENJobSMSData jobSMSData = null;

                    if (argumentCache.TemplateID == null)
                    {
                        using (UnitOfWorkMC UOW = new UnitOfWorkMC())
                        {
                            vw_JobSMSDataRepository _Repo = new vw_JobSMSDataRepository(UOW);
                            jobSMSData = _Repo.getEntityByID(jobID);
                            if (jobSMSData != null && jobSMSData.CLIENTCOMPANY_ID != null)
                                { argumentCache.TemplateID = CommunicationQueueAS.GetSMSTemplateID(_UserID, jobSMSData.CLIENTCOMPANY_ID.Value, jobSMSData.JOBTYPE_ID, argumentCache.SMSEventID); }
                        }
                    }

                    if (argumentCache.TemplateID == null)
                        {throw new NullReferenceException("Can not refresh email details for SMS because argument cache does not have a template ID for job: " + jobID.ToString());}

                    SMSTokeniser tokeniser = new SMSTokeniser(jobID, (int)argumentCache.TemplateID, jobSMSData);
                    argumentCache.Subject = tokeniser.TokeniseSubjectForEmail();
                }

                //We do a special bit of logic here because this is a debug email. We need to handle all the "What should I say?" for the subject, but
                //then append something to the subject to indicate it is debug.
                argumentCache.Subject += " - SMS Converted to Email - DEBUG Mode";
            }
            return argumentCache;
        }

        public SMSMessageDTO DownConvertMMStoSMS(int jobID, SMSMessageDTO argumentCache, int queueInsertedByID)
        {
            if (argumentCache.TemplateID == null) {throw new NullReferenceException("Can not down convert MMS to SMS because argument cache does not have a template ID. Down conversion assumes a valid MMS message has been populated. For job: " + jobID.ToString());}

            SMSTokeniser tokeniser = new SMSTokeniser(jobID, (int)argumentCache.TemplateID);

            return argumentCache.DownConvertMessageToSMS(tokeniser);
        }

        /// <summary>
        /// This is a simple function that will re-mark the argument cache as unproccesed so that the background tokeniser loop
        /// marks it up on next run.
        /// </summary>
        public SMSMessageDTO ResetMessageArgumentCacheToTriggerRetokenisation(SMSMessageDTO argumentCache)
        {
            return argumentCache.ResetTokenisation();
        }

        public int? GetCompanyID(int jobID)
        {
            int? retValue = null;

            using (UnitOfWorkMC UOW = new UnitOfWorkMC())
            {
                SMSCredentailsRepository _creds = new SMSCredentailsRepository(UOW);

                int companyId = _creds.GetQueryByJobID(jobID).Select(j => j.CompanyID).FirstOrDefault();
                if (companyId != 0)
                    retValue = companyId;
            }

            return retValue;
        }

        #region Private Business Methods

        private EHAMessageTemplate GetMessageTemplateByEvent(EHAEvent eventID, int? clientCompanyID, int? jobTypeID)
        {
            EHAMessageTemplate messageTemplate = null;
            
            using (UnitOfWorkMC UOW = new UnitOfWorkMC())
            {
                ProductSMSConfigRepository _Repo = new ProductSMSConfigRepository(UOW);
                //Determine the message template that applies to this messaging event
                messageTemplate = _Repo.GetQuery()
                    .Where(c => c.EHAEventID == (int)eventID && c.ClientCompanyID.HasValue.Equals(false))
                    .Select(c => c.EHAMessageTemplate)
                    .FirstOrDefault();

                if (messageTemplate == null && clientCompanyID.HasValue)
                {
                    messageTemplate = _Repo.GetQuery()
                        .Where(c => c.EHAEventID == (int)eventID && c.ClientCompanyID.HasValue && c.ClientCompanyID.Value == clientCompanyID.Value &&
                            c.EHAProductMessageConfigJobType.Any() == false)
                        .Select(c => c.EHAMessageTemplate)
                        .FirstOrDefault();

                    if (messageTemplate == null && jobTypeID.HasValue)
                    {
                        messageTemplate = _Repo.GetQuery()
                            .Where(c => c.EHAEventID == (int)eventID && c.ClientCompanyID.HasValue && c.ClientCompanyID.Value == clientCompanyID.Value &&
                                c.EHAProductMessageConfigJobType.Where(jt => jt.JobTypeID == jobTypeID.Value).Any())
                            .Select(c => c.EHAMessageTemplate)
                            .FirstOrDefault();
                    }
                }
            }

            return messageTemplate;
        }

        /// <summary>
        /// A function that determines the correct mobile number to get hold of the job. It can be overridden with no jobSMSData for two cases:
        /// 1) Where the caller may already have a jobSMSData object within their context and so don't want two database queries (for performance)
        /// 2) Where the calling code knows it won't need to get hold of the jobSMSData inside this function (for performance)
        /// </summary>
        private string GetContactMobileNumber(int jobID, EHAMessageTemplate messageTemplate, vw_DALDEFENJobSMSData jobSMSData = null)
        {
            string contactNumber = string.Empty;

            if (jobSMSData == null)
            {
                using (UnitOfWorkMC UOW = new UnitOfWorkMC())
                {
                    vw_JobSMSDataRepository _Repo = new vw_JobSMSDataRepository(UOW);
                    jobSMSData = _Repo.getEntityByID(jobID);
                }
            }

            if (jobSMSData != null)
            {
                switch (messageTemplate.ContactTypeID)
                {
                    case (int)DALDEFENContactType.SiteContactIfAvailableElseCaller:
                        if (String.IsNullOrWhiteSpace(jobSMSData.SITECONTACT_MOBILE))
                        {
                            if (messageTemplate.ContactPreferenceID == (int)DALDEFENContactPreference.PreferMobileOrEmailAddress)
                                contactNumber = String.IsNullOrWhiteSpace(jobSMSData.CALLER_MOBILE) ? "" : jobSMSData.CALLER_MOBILE;
                        }
                        else
                        { contactNumber = jobSMSData.SITECONTACT_MOBILE; }
                        break;

                    case (int)DALDEFENContactType.Caller:
                        contactNumber = String.IsNullOrWhiteSpace(jobSMSData.CALLER_MOBILE) ? "" : jobSMSData.CALLER_MOBILE;
                        break;

                    case (int)DALDEFENContactType.AssignedTechnician:
                        contactNumber = String.IsNullOrWhiteSpace(jobSMSData.TECHNICIAN_MOBILE) ? string.Empty : jobSMSData.TECHNICIAN_MOBILE;
                        break;
                }
            }

            return contactNumber;
        }

        #endregion
    }
}
