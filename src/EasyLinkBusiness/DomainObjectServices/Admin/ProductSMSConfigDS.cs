using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.ProductSMSConfig;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class ProductSMSConfigDS
    {
        private Int32 mUserID;
        private Int32? mSessionID;

        public ProductSMSConfigDS(Int32 userID, Int32? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        public ProductMessageConfigurationDTO GetProductSMSConfig(Int32 productMessageConfigurationID)
        {
            ProductMessageConfigurationDTO retVal = new ProductMessageConfigurationDTO();
            retVal.ProductMessageConfigurationID = productMessageConfigurationID;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ProductSMSConfigRepository productSMSConfigurationRepo = new ProductSMSConfigRepository(uow);
                ProductSMSConfigJobTypeRepository jobTypeRepo = new ProductSMSConfigJobTypeRepository(uow);

                retVal.ProductMessageConfig = productSMSConfigurationRepo.getEntityByID(productMessageConfigurationID);
                if (retVal.ClientCompanyID.HasValue)
                {
                    List<JobTypeDTO> jobTypes = JobTypeAS.GetJobTypes(29, retVal.ClientCompanyID.Value);
                    retVal.JobTypesSource = jobTypes.Select(jt => new EasyLinkKVP<string, string> { Key = jt.ID.ToString(), Value = jt.Code }).ToList();
                    retVal.SelectedJobTypeIDs = jobTypeRepo.GetQueryByProductMessageConfigID(productMessageConfigurationID).Select(m => m.JobTypeID).ToList();
                }
            }

            return retVal;
        }

        public ProductMessageConfigurationSummaryDTO GetProductSMSConfigListForJQGrid(int pageNum, int pageSize, string sortIndex, string sortOrder,
                                                  string clientID, string templateID, string eventID)
        {
            Int32 clientIDParsed = 0;
            Int32.TryParse(clientID, out clientIDParsed);
            Int32 templateIDParsed = 0;
            Int32.TryParse(templateID, out templateIDParsed);
            Int32 eventIDParsed = 0;
            Int32.TryParse(eventID, out eventIDParsed);

            ProductMessageConfigurationSummaryDTO retVal = new ProductMessageConfigurationSummaryDTO();
            retVal.PageNumber = pageNum;
            retVal.PageSize = pageSize;
            Int32 records = ((pageNum - 1) * pageSize);
            string sortExpression = BuildSortExpression(sortIndex, sortOrder);

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ProductSMSConfigRepository productSMSConfigurationRepo = new ProductSMSConfigRepository(uow);

                var query = productSMSConfigurationRepo.GetQuery();

                if (clientIDParsed != 0)
                {
                    query = query.Where(ci => ci.ClientCompanyID.HasValue && ci.ClientCompanyID == clientIDParsed);
                }
                if (templateIDParsed != 0)
                {
                    query = query.Where(ci => ci.EHAMessageTemplateID == templateIDParsed);
                }
                if (eventIDParsed != 0)
                {
                    query = query.Where(ci => ci.EHAEventID == eventIDParsed);
                }

                retVal.Items = query.Select(m => new ProductMessageConfigurationSummaryDTO.ConfigurationItem
                {
                    ID = m.ID,
                    TemplateName = m.EHAMessageTemplate.TemplateName,
                    TemplateID = m.EHAMessageTemplateID,
                    EventName = m.MenuEHAEvent.EventName,
                    ClientCompanyID = m.vw_EHAClientCompany.ID,
                    ClientCompany = m.vw_EHAClientCompany.Name,
                    IsReadOnly = m.ReadOnly
                }).OrderBy(sortExpression).Skip(records).Take(pageSize).ToList();

                retVal.RecordCount = query.Count();
            }

            return retVal;
        }

        public void DeleteProductSMSConfig(Int32 ProductSMSConfigID)
        {
            EHAProductMessageConfig productSMSConfig = null;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ProductSMSConfigRepository productSMSConfigurationRepo = new ProductSMSConfigRepository(uow);
                productSMSConfig = productSMSConfigurationRepo.getEntityByID(ProductSMSConfigID);
                if (productSMSConfig == null) throw new Exception("Error in UpdateAdd: Can't find EHAProductMessageConfig item with an ID of " + ProductSMSConfigID.ToString());

                ProductSMSConfigJobTypeRepository productSMSConfigJobType = new ProductSMSConfigJobTypeRepository(uow);
                List<EHAProductMessageConfigJobType> jobTypes = productSMSConfigJobType.GetQueryByProductMessageConfigID(ProductSMSConfigID).ToList();
                foreach (EHAProductMessageConfigJobType jobType in jobTypes)
                {
                    uow.context<EasyLinkEntities>().EHAProductMessageConfigJobType.Remove(jobType);
                }
                uow.context<EasyLinkEntities>().EHAProductMessageConfig.Remove(productSMSConfig);
                uow.SaveAllChanges();
            }
        }

        public ProductMessageConfigurationValidationDTO SaveProductSMSConfig(Int32? productMessageConfigID, Int32 templateID, Int32 eventID, Int32? clientCompanyID, List<Int32> jobTypeIDList)
        {
            if (jobTypeIDList == null) jobTypeIDList = new List<int>();

            ProductMessageConfigurationValidationDTO retVal = ValidateProductMessageConfiguration(productMessageConfigID, templateID, eventID, clientCompanyID, jobTypeIDList);

            if (retVal.IsValid)
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    ProductSMSConfigRepository productMessageSMSConfigRepo = new ProductSMSConfigRepository(uow);
                    ProductSMSConfigJobTypeRepository productMessageSMSConfigJobTypeRepo = new ProductSMSConfigJobTypeRepository(uow);

                    if (productMessageConfigID.HasValue)
                    {
                        retVal.MessageConfiguration = productMessageSMSConfigRepo.Update(retVal.MessageConfiguration,
                                                                                         productMessageConfigID.Value, clientCompanyID,
                                                                                         eventID, templateID);
                        if (clientCompanyID.HasValue)
                        {
                            List<Int32> jobTypes = retVal.MessageConfiguration.EHAProductMessageConfigJobType.Select(cjt => cjt.JobTypeID).ToList();
                            List<Int32> jobTypesToAdd = jobTypeIDList.Except(jobTypes).ToList();
                            List<Int32> jobTypesToRemove = jobTypes.Except(jobTypeIDList).ToList();
                            productMessageSMSConfigJobTypeRepo.AddJobTypes(retVal.MessageConfiguration, jobTypesToAdd);
                            productMessageSMSConfigJobTypeRepo.RemoveJobTypes(retVal.MessageConfiguration, jobTypesToRemove);
                        }
                        else
                        {
                            productMessageSMSConfigJobTypeRepo.RemoveAllJobTypes(retVal.MessageConfiguration);
                        }
                    }
                    else
                    {
                        retVal.MessageConfiguration = productMessageSMSConfigRepo.Add(clientCompanyID, eventID, templateID);
                        if (clientCompanyID.HasValue && jobTypeIDList.Any()) productMessageSMSConfigJobTypeRepo.AddJobTypes(retVal.MessageConfiguration, jobTypeIDList);
                    }

                    uow.SaveAllChanges();
                }
            }

            return retVal;
        }

        public ProductMessageConfigurationValidationDTO ValidateProductMessageConfiguration(Int32? messageConfigurationID, Int32 templateID, Int32 eventID, Int32? clientCompanyID, List<Int32> jobTypeIDs)
        {
            ProductMessageConfigurationValidationDTO retVal = new ProductMessageConfigurationValidationDTO();
            retVal.ClientCompanyID = clientCompanyID;            

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuEHAEventRepository eventRepo = new MenuEHAEventRepository(uow);
                ProductSMSConfigRepository configRepo = new ProductSMSConfigRepository(uow);
                ProductSMSConfigJobTypeRepository configJobTypeRepo = new ProductSMSConfigJobTypeRepository(uow);

                //No ID means a new item
                if (!messageConfigurationID.HasValue)
                {
                    retVal.MessageConfiguration = null; 
                    retVal.IDIsValid = true;
                }
                else
                {
                    retVal.MessageConfiguration = configRepo.getEntityByID(messageConfigurationID.Value);
                    retVal.IDIsValid = retVal.MessageConfiguration == null ? false : true;
                }

                //Can't have an event ID of 0 and event must exist
                retVal.EventIsValid = CheckEventExists(eventRepo, eventID);

                //Can't have a templateID of 0 and template must exist
                retVal.TemplateIsValid = CheckTemplateExists(uow, templateID);

                //Check to see if the ClientCompanyID is valid (e.g. its not 0)
                retVal.ClientIsValid = CheckClientIDIsValid(clientCompanyID);

                //Check to see if the JobTypes are valid
                retVal.JobTypesAreValid = CheckJobTypesAreValid(uow, jobTypeIDs);                

                if (retVal.SchemaIsValid)
                {
                    //Check to see if the event allows overlaps
                    retVal.OverlapsAreAllowed = eventRepo.GetQueryByID(eventID).Select(e => e.AllowMultipleConfigs).FirstOrDefault();
                    if (!retVal.OverlapsAreAllowed)
                    {
                        //Perform validation checks to see if we'd be creating any duplicated configurations
                        //If we're save on an 'all all client company' configuration, check other configuration's up the tree
                        retVal.NoAllClientOverlap = CheckNoOverlapOnClient(configRepo, messageConfigurationID, null, eventID, templateID, false);

                        if (clientCompanyID.HasValue)
                        {
                            retVal.NoClientOverlap = CheckNoOverlapOnClient(configRepo, messageConfigurationID, clientCompanyID.Value, eventID, templateID, false);
                            retVal.NoJobTypesOverlap = CheckNoOverlapOnJobType(configJobTypeRepo, configRepo, messageConfigurationID, jobTypeIDs, clientCompanyID.Value, eventID, templateID);

                            //Need to do additional checks on matching/overlapping a product for all of a client's job types
                            if (!retVal.NoClientOverlap && retVal.NoJobTypesOverlap)
                                retVal.NoClientOverlap = CheckNoAllJobTypeClients(configJobTypeRepo, configRepo, messageConfigurationID, jobTypeIDs, clientCompanyID.Value, eventID, templateID);
                        }
                        else
                        {
                            retVal.NoClientOverlap = CheckNoOverlapOnClient(configRepo, messageConfigurationID, null, eventID, templateID, true);
                            retVal.NoJobTypesOverlap = true;
                        }
                    }
                    else
                    {
                        retVal.NoClientOverlap = true;
                        retVal.NoJobTypesOverlap = true;
                        retVal.NoAllClientOverlap = true;
                    }

                }

            }

            return retVal;
        }

        private bool CheckEventExists(MenuEHAEventRepository eventRepo, Int32 eventID)
        {
            if (eventID == 0)
            {
                return false;
            }

            return eventRepo.GetQueryByID(eventID).Any();
        }

        private bool CheckTemplateExists(UnitOfWorkMC uow, Int32 templateID)
        {
            if (templateID == 0)
            {
                return false;
            }

            MessageTemplateRepository templateRepo = new MessageTemplateRepository(uow);
            return templateRepo.GetQueryByID(templateID).Any();
        }

        private bool CheckClientIDIsValid(Int32? clientCompanyID)
        {
            //Null client ID's are always valid
            if (!clientCompanyID.HasValue)
            {
                return true;
            }

            if (clientCompanyID.Value == 0)
            {
                return false;
            }

            return ClientCompanyAS.DoesClientExist(clientCompanyID.Value);
        }

        private bool CheckJobTypesAreValid(UnitOfWorkMC uow, List<Int32> jobTypeIDs)
        {
            if (jobTypeIDs == null)
            {
                return true;
            }
            if (!jobTypeIDs.Any())
            {
                return true;
            }

            //Remove any duplicates
            jobTypeIDs = jobTypeIDs.Distinct().ToList();

            JobTypeRepository jobTypeRepo = new JobTypeRepository(uow);
            var query = jobTypeRepo.GetQueryForCompanyJALVIREN();
            Int32 JobCount = query.Where(jt => jobTypeIDs.Contains(jt.ID)).Count();

            return JobCount == jobTypeIDs.Count;
        }

        private bool CheckNoOverlapOnClient(ProductSMSConfigRepository configRepo, Int32? currentConfigID, Int32? clientCompanyID, Int32 eventID, Int32 templateID, bool checkUpwards)
        {
            var query = configRepo.GetQuery();
            query = query.Where(c => c.EHAMessageTemplateID == templateID &&
                                     c.EHAEventID == eventID);

            if (currentConfigID.HasValue)
            {
                query = query.Where(c => c.ID != currentConfigID.Value);
            }
            //If we're checking the 'all client company' configs, we need to look for up the tree overlaps
            if (!checkUpwards)
            {
                if (clientCompanyID.HasValue)
                {
                    query = query.Where(c => c.ClientCompanyID.HasValue && c.ClientCompanyID == clientCompanyID.Value);
                }
                else
                {
                    query = query.Where(c => c.ClientCompanyID.HasValue == false);
                }
            }

            return !query.Any();
        }

        private bool CheckNoOverlapOnJobType(ProductSMSConfigJobTypeRepository configJobTypeRepo, ProductSMSConfigRepository configRepo, Int32? currentConfigID, List<Int32> jobTypeIDs, Int32 clientCompanyID, Int32 eventID, Int32 templateID)
        {
            var query = configJobTypeRepo.GetQuery();
            
            //Query similar configurations that target the job type they are adding or editing (for all client companies)
            query = query.Where(cjt => cjt.EHAProductMessageConfig.EHAEventID == eventID &&
                                                      cjt.EHAProductMessageConfig.EHAMessageTemplateID == templateID &&
                                                      cjt.EHAProductMessageConfig.ClientCompanyID.HasValue &&
                                                      cjt.EHAProductMessageConfig.ClientCompanyID == clientCompanyID);

            var queryConfig = configRepo.GetQuery();
            queryConfig = queryConfig.Where(c => c.EHAEventID == eventID &&
                                                c.EHAMessageTemplateID == templateID &&
                                                c.ClientCompanyID.HasValue &&
                                                c.ClientCompanyID == clientCompanyID &&
                                                c.EHAProductMessageConfigJobType.Any() == false);

            //If this is an edit, remove the job type that we're editing
            if (currentConfigID != null)
            {
                query = query.Where(cjt => cjt.ProductMessageConfigID != currentConfigID.Value);
                queryConfig = queryConfig.Where(c => c.ID != currentConfigID.Value);
            }

            //If we're saving with job types, check for overlapping job types
            //We need to constrain the result set only to those with some job types specified.
            //If we're adding only job type X, and then want to check and see if we need to add no job type, passing in NULL
            //would mean we only query for the NULL job type, which wouldn't match certain overlapped configs
            if (jobTypeIDs != null && jobTypeIDs.Any())
            {
                var connfigsWithAllClientOverlaps = queryConfig.Any();
                if (connfigsWithAllClientOverlaps) return false;

                //Reduce the set of query items to only those with job types specified
                var jobTypesOverlaps = query.Select(cjt => cjt.JobTypeID).ToList();
                return !jobTypeIDs.Intersect(jobTypesOverlaps).Any();
            }
            else
            {
                return !query.Any();
            }            
        }

        private bool CheckNoAllJobTypeClients(ProductSMSConfigJobTypeRepository configJobTypeRepo, ProductSMSConfigRepository configRepo, Int32? currentConfigID, List<Int32> jobTypeIDs, Int32 clientCompanyID, Int32 eventID, Int32 templateID)
        {
            //Reduce the set of query items to only those with job types specified
            if (jobTypeIDs == null || !jobTypeIDs.Any()) return false;

            var query = configRepo.GetQuery();
            query = query.Where(c => c.EHAEventID == eventID &&
                                    c.EHAMessageTemplateID == templateID &&
                                    c.ClientCompanyID.HasValue &&
                                    c.ClientCompanyID == clientCompanyID &&
                                    c.EHAProductMessageConfigJobType.Any() == false);

            if (currentConfigID != null)
            {
                query = query.Where(c => c.ID != currentConfigID.Value);
            }

            return !query.Any();
        }

        private static string BuildSortExpression(string sortIndex, string sortOrder)
        {
            System.Reflection.PropertyInfo property = typeof(ProductMessageConfigurationSummaryDTO.ConfigurationItem).GetProperty((sortIndex ?? string.Empty).Trim(), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (property == null)
                throw new ArgumentException("Invalid sort column.", "sortIndex");
            string direction = (sortOrder ?? string.Empty).Trim();
            if (direction.Length > 0 && !new[] { "asc", "ascending", "desc", "descending" }.Contains(direction, StringComparer.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid sort direction.", "sortOrder");
            return property.Name + " " + direction;
        }
    }
}
