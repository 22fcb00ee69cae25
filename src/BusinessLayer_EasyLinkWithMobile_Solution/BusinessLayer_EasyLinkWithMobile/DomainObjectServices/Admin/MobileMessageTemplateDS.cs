using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class MobileMessageTemplateDS
    {
        private int? mUserID = null;
        private int? mSessionID = null;

        public MobileMessageTemplateDS(int? userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        public MobileMessageTemplateDTO GetMobileMessageTemplate(int TemplateID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MessageTemplateRepository userRepository = new MessageTemplateRepository(uow);
                IQueryable<EHAMessageTemplate> templateQuery = userRepository.GetQueryByID(TemplateID);

                var MessageTypeQuery = uow.context<EasyLinkEntities>().MenuEHAMessageType.Where(mt => mt.Status == true);
                var ContactTypeQuery = uow.context<EasyLinkEntities>().MenuEHAMessageTemplateContactType.Where(ct => ct.Status == true);
                var ContactPreferenceQuery = uow.context<EasyLinkEntities>().MenuEHAMessageTemplateContactPreference.Where(cp => cp.Status == true);

                bool relatesToDefaultConfig = uow.context<EasyLinkEntities>().EHAProductMessageConfig.Any(c => c.EHAMessageTemplateID == TemplateID && c.ReadOnly == true);
                EHAProductMessageConfig relatedConfig = uow.context<EasyLinkEntities>().EHAProductMessageConfig.Where(c => c.EHAMessageTemplateID == TemplateID).FirstOrDefault();
                int relatedConfigCount = uow.context<EasyLinkEntities>().EHAProductMessageConfig.Where(c => c.EHAMessageTemplateID == TemplateID).Count();

                string relatedConfigDescription = "";
                if (relatedConfig != null)
                {
                    int otherConfigCount = relatedConfigCount - 1;
                    relatedConfigDescription = "'" + relatedConfig.MenuEHAEvent.EventName + "' event for "
                        + (!relatedConfig.ClientCompanyID.HasValue ? "all Client Companies" : relatedConfig.vw_EHAClientCompany.Name)
                        + (relatedConfigCount > 1 ? " (and " + otherConfigCount + " other configuration" + (otherConfigCount > 1 ? "s" : "") + ")" : "");
                }

                var query =
                    templateQuery.Select(
                        m => new MobileMessageTemplateDTO
                        {
                            MessageTypeID = m.MessageTypeID,
                            MessageType =
                                MessageTypeQuery.Where(mt => mt.ID == m.MessageTypeID).Select(mt => mt.MessageType).
                                    FirstOrDefault(),
                            TemplateName = m.TemplateName,
                            SMSContent = m.SMSMessageContent,
                            ID = m.ID,
                            RelatesToDefaultConfig = relatesToDefaultConfig,
                            MMSContent = m.MMSMessageContent,
                            MMSSubject = m.MMSSubject,
                            RelatedConfigDescription = relatedConfigDescription,
                            Status = m.Status,
                            ContactTypeID = m.ContactTypeID,
                            ContactPreferenceID = m.ContactPreferenceID,
                            ContactType =
                                ContactTypeQuery.Where(ct => ct.ID == m.ContactTypeID).Select(ct => ct.ContactType).
                                    FirstOrDefault(),
                            ContactPreference =
                                ContactPreferenceQuery.Where(cp => cp.ID == m.ContactPreferenceID).
                                    Select(cp => cp.Preference).FirstOrDefault()
                        }).FirstOrDefault();

                return query;
            }
        }

        public EHAMessageTemplate SaveMobileMessageTemplate(int TemplateID, int MessageTypeID, string TemplateName, string SMSContent, string MMSContent, string MMSSubject, int ContactTypeID, int ContactPreferenceID, bool Status)
        {
            EHAMessageTemplate emt = new EHAMessageTemplate();
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MessageTemplateRepository repository = new MessageTemplateRepository(uow);
                if(TemplateID > 0)
                {
                    emt = repository.getEntityByID(TemplateID);
                    if (emt == null)
                        throw new Exception("Error in UpdateAdd: Can't find EHAMessageTemplate item with an ID of " + TemplateID);

                    EHAMessageTemplate existingTemplate = repository.GetTemplateByName(TemplateName);
                    if (existingTemplate != null && existingTemplate.ID != TemplateID)
                        throw new EasyLinkException("A Template with the name : " + TemplateName + " already exists.");
                }
                else
                {
                    EHAMessageTemplate existingTemplate = repository.GetTemplateByName(TemplateName);
                    if (existingTemplate != null)
                        throw new EasyLinkException("A Template with the name : " + TemplateName + " already exists.");

                    emt = new EHAMessageTemplate();
                    uow.context<EasyLinkEntities>().EHAMessageTemplate.Add(emt);
                }

                emt.ContactPreferenceID = ContactPreferenceID;
                emt.ContactTypeID = ContactTypeID;
                emt.MMSMessageContent = MMSContent;
                emt.MMSSubject = MMSSubject;
                emt.MessageTypeID = MessageTypeID;
                emt.SMSMessageContent = SMSContent;
                emt.Status = Status;
                emt.TemplateName = TemplateName;
                
                uow.save(true, true);
            }

            return emt;
        }

        public JQGridDTO GetMobileMessageTemplateListForJQGrid(int pageNum, int pageSize, string sidx, string sord, int statusID, EasyLinkGlobals.Enums.UserMode mode)
        {
            int startRow = (pageNum - 1) * pageSize;
            string sortIndex = BuildSortExpression(sidx, sord);
            bool? filterOnStatus = null;

            if (statusID == 1)
                filterOnStatus = true;
            else if (statusID == 0)
                filterOnStatus = false;
            
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                
                MessageTemplateRepository messageTemplateRepository = new MessageTemplateRepository(uow);
                IQueryable<EHAMessageTemplate> messageTemplateQuery = messageTemplateRepository.GetQuery().
                    Where(x => 
                        statusID == 2 
                        || x.Status == filterOnStatus);
                
                var MessageTypeQuery = uow.context<EasyLinkEntities>().MenuEHAMessageType.Where(mt => mt.Status == true);
                var ContactTypeQuery = uow.context<EasyLinkEntities>().MenuEHAMessageTemplateContactType.Where(ct => ct.Status == true);
                var ContactPreferenceQuery = uow.context<EasyLinkEntities>().MenuEHAMessageTemplateContactPreference.Where(cp => cp.Status == true);

                var query =
                    messageTemplateQuery.Select(
                        m => new MobileMessageTemplateDTO
                        {
                            MessageTypeID = m.MessageTypeID,
                            MessageType =
                                MessageTypeQuery.Where(mt => mt.ID == m.MessageTypeID).Select(mt => mt.MessageType).
                                    FirstOrDefault(),
                            TemplateName = m.TemplateName,
                            Status = m.Status,
                            SMSContent = m.SMSMessageContent,
                            ID = m.ID,
                            MMSContent = m.MMSMessageContent,
                            MMSSubject = m.MMSSubject,
                            ContactTypeID = m.ContactTypeID,
                            ContactType =
                                ContactTypeQuery.Where(ct => ct.ID == m.ContactTypeID).Select(ct => ct.ContactType).
                                    FirstOrDefault(),
                            ContactPreferenceID = m.ContactPreferenceID,
                            ContactPreference =
                                ContactPreferenceQuery.Where(cp => cp.ID == m.ContactPreferenceID).
                                    Select(cp => cp.Preference).FirstOrDefault()
                        }).Distinct().OrderBy(sortIndex).Skip(startRow).Take(pageSize).ToList();

                int totalRecords = messageTemplateQuery.Count();
                List<GridRow> jqGridRowList = new List<GridRow>();
                foreach (MobileMessageTemplateDTO emt in query)
                {
                    List<string> cellList = new List<string>() { 
                        string.Format("{0}", emt.ID),
                        string.Format("{0}", emt.MessageTypeID), 
                        string.Format("{0}", emt.MessageType), 
                        string.Format("{0}", emt.TemplateName),
                        string.Format("{0}",emt.Status),
                        string.Format("{0}", emt.SMSContent),
                        string.Format("{0}", emt.MMSContent),
                        string.Format("{0}", emt.MMSSubject),
                        string.Format("{0}", emt.ContactTypeID),
                        string.Format("{0}", emt.ContactPreferenceID),
                        string.Format("{0}", emt.ContactType),
                        string.Format("{0}", emt.ContactPreference)
                    };

                    jqGridRowList.Add(new GridRow() { id = emt.ID, cell = cellList });

                }

                JQGridDTO returnValue = new JQGridDTO();
                returnValue.rows = jqGridRowList;
                returnValue.page = pageNum;
                returnValue.records = totalRecords;
                returnValue.total = checked((int)Math.Round(Math.Truncate((double)(totalRecords + pageSize - 1) / pageSize)));
                return returnValue;
            }
        }

        private static string BuildSortExpression(string sidx, string sord)
        {
            string[] columns = (sidx ?? string.Empty).Split(',');
            List<string> parts = new List<string>();
            for (int i = 0; i < columns.Length; i++)
            {
                string[] tokens = columns[i].Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0 || tokens.Length > 2)
                    throw new ArgumentException("Invalid sort column.", "sidx");

                PropertyInfo property = typeof(MobileMessageTemplateDTO).GetProperty(tokens[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    throw new ArgumentException("Invalid sort column.", "sidx");

                string direction = tokens.Length > 1 ? tokens[1] : (i == columns.Length - 1 ? sord : null);
                if (string.IsNullOrWhiteSpace(direction))
                    direction = string.Empty;
                else if (string.Equals(direction.Trim(), "asc", StringComparison.OrdinalIgnoreCase))
                    direction = " asc";
                else if (string.Equals(direction.Trim(), "desc", StringComparison.OrdinalIgnoreCase))
                    direction = " desc";
                else
                    throw new ArgumentException("Invalid sort direction.", "sord");

                parts.Add(property.Name + direction);
            }
            return string.Join(", ", parts);
        }
    }
}
