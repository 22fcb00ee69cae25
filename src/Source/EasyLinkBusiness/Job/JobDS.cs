using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EhaProduct;
using EasyLinkBusiness.EntityServices.Job;

using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.Models;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.Utilities;


namespace EasyLinkBusiness.DomainObjectServices.Job {
    public partial class JobDS : JobDSBase {

        #region "Product Basis"
        public EHAJobIncidentProduct SetTriageIncidentProduct(int jobID, int subscriptionProductID) {
            EHAJobIncidentProduct incidentProduct = null;

            using (var uow = new UnitOfWorkMC()) {

                //Get Job and determine price via pricing method
                JobRepository rep = new JobRepository(uow);
                var jobData = rep.GetQueryByID(jobID).Select(j => new { j.ClientCompanyID, j.JRCVD_DateTime, j.StateID, j.TimezoneInfoID }).FirstOrDefault();

                if (jobData == null) {
                    throw new NullReferenceException("Job not found for ID : " + jobID);
                }

                if (!jobData.ClientCompanyID.HasValue || !jobData.JRCVD_DateTime.HasValue || !jobData.StateID.HasValue) {
                    throw new NullReferenceException("Job Data not in acceptable state to determine the Triage Incident Product. Job ID: " + jobID.ToString());
                }

                int? priceType = (int)PricingAS.GetPriceType(jobData.ClientCompanyID.Value, GlobalFunctions.ConvertTimestampToAnotherTimezone(jobData.JRCVD_DateTime.Value, jobData.TimezoneInfoID), jobData.StateID.Value);

                var productRepo = new MenuClientSubscriptionProductRepository(uow);
                var clientProductID = productRepo.GetQueryByID(subscriptionProductID).Select(p => p.ClientProductID).FirstOrDefault();

                //Look for triage product in Triage Fee product config
                var triageConfigRepo = new TriageFeeProductConfigRepository(uow);
                var clientTriageProductID = triageConfigRepo.GetQuery().Where(t => t.ClientCompanyID == jobData.ClientCompanyID.Value
                                                                                        && t.SubscriptionClientProductID == clientProductID
                                                                                        && t.PriceTypeID == priceType
                                                                                        && t.Status).Select(t => t.ClientProductID).FirstOrDefault();

                if (clientTriageProductID == 0) {
                    return null;
                }

                //Find Triage Product ID
                var productRepoF = new ClientProductRepository(uow);
                var triageClientProductID = productRepoF.GetQueryByID(clientTriageProductID).Select(p => p.ID).FirstOrDefault();

                //Set Incident Product
                var incidentProductES = new IncidentProductES(uow);
                incidentProduct = incidentProductES.Add(jobID, triageClientProductID, 1, LoggedInUserID);

                //Save the Incident product
                uow.SaveAllChanges();
            }

            return incidentProduct;
        }

        public EHAJobIncidentProduct SetCalloutIncidentProduct(int jobID, decimal calloutPrice) {
            //Get Callout Product Code
            string productCode = EHAProductConfigurationAS.GetCalloutProductCode(jobID, LoggedInUserID);

            using (var uow = new UnitOfWorkMC()) {

                //Set the callout price
                var incidentProductES = new IncidentProductES(uow);
                var calloutIncidentProduct = incidentProductES.AddCalloutProduct(jobID, productCode, calloutPrice, LoggedInUserID);

                //Save the Incident product
                uow.SaveAllChanges();

                return calloutIncidentProduct;
            }
        }

        public EHAJobIncidentProduct SetServiceFeeIncidentProduct(int jobID) {
            using (var uow = new UnitOfWorkMC()) {
                var serviceFeeIncidentProduct = HandleServiceFeeIncidentProduct(uow, jobID, 1);

                if (serviceFeeIncidentProduct != null) {
                    uow.SaveAllChanges();
                }

                return serviceFeeIncidentProduct;
            }
        }

        public EHAJobIncidentProduct RemoveServiceFeeIncidentProduct(int jobID) {
            using (var uow = new UnitOfWorkMC()) {
                var serviceFeeIncidentProduct = HandleServiceFeeIncidentProduct(uow, jobID, -1);

                if (serviceFeeIncidentProduct != null) {
                    uow.SaveAllChanges();
                }

                return serviceFeeIncidentProduct;
            }
        }

        private EHAJobIncidentProduct HandleServiceFeeIncidentProduct(UnitOfWorkMC uow, int jobID, int quantity) {
            EHAJobIncidentProduct incidentProduct = null;
            JobRepository jrep = new JobRepository(uow);

            int clientCompanyID = jrep.GetJobClientCompanyID(jobID);

            string serviceFeeProductName = EHAProductConfigurationAS.GetServiceFeeProductName(clientCompanyID);
            if (serviceFeeProductName != null) {
                ClientProductRepository clientProductRepository = new ClientProductRepository(uow);
                int clientProductID = clientProductRepository.GetQuery().Where(p => p.ClientCompanyID == clientCompanyID && p.Status && p.ProductCode.Equals(serviceFeeProductName, StringComparison.CurrentCultureIgnoreCase)).Select(p => p.ID).FirstOrDefault();

                if (clientProductID > 0) {
                    var incidentProductES = new IncidentProductES(uow);
                    incidentProduct = incidentProductES.Add(jobID, clientProductID, quantity, LoggedInUserID);
                }
            }

            return incidentProduct;
        }
        #endregion

        public EHAJobViewNote CreateJobNote(int jobID, string noteText, JobNoteTypes noteType, string userName = "") {
            using (var uow = new UnitOfWorkMC()) {
                var note = this.CreateJobNoteBase(uow, jobID, noteText, noteType, userName);
                uow.SaveAllChanges();
                return note;
            }
        }

        public EHAJobViewDoc AddJobAttachment(int jobID, JobAttachmentTypes attachmentType, string fileName, byte[] attachment) {
            using (var uow = new UnitOfWorkMC()) {
                var documentES = new JobDocumentES(uow);
                var document = documentES.Add(jobID, LoggedInUserID, fileName, attachment, attachmentType);
                uow.SaveAllChanges();
                return document;
            }
        }

        //Commands

        public string SetJobEnroute(int Job_ID, int DALDEFENUserID) {
            string returnVal = "";
            string enrouteSentTime = EasyLinkBusiness.JobData.JobDetails.GetEnRouteSentTime(Job_ID);

            if (enrouteSentTime == null) {
                CommunicationQueueAS.AddJobToCommunicationQueue(Job_ID, JobEvents.Allocate, DALDEFENUserID);
                EasyLinkBusiness.JobData.JobDetails.UpdateEnRouteSentTime(Job_ID);

            }
            returnVal = EasyLinkBusiness.JobData.JobDetails.UpdateEnRouteTime(Job_ID);
            return returnVal;
        }



        //New Complete Job
        public void AddPartsListToJob(JobCompleteDataDTO jobInfo) {
            using (var uow = new UnitOfWorkMC()) {
                var iProdES = new IncidentProductES(uow);

                if (jobInfo.PartsList != null && jobInfo.PartsList.Count > 0) {
                    iProdES.Add(jobInfo.JobID, jobInfo.PartsList, this.LoggedInUserID);
                    uow.SaveAllChanges();
                }

                if (jobInfo.Certificate) {
                    var clientProductRepo = new ClientProductRepository(uow);
                    var certProduct = clientProductRepo.GetQuery().FirstOrDefault(p => p.ClientCompanyID == jobInfo.ClientCompanyID && p.Status && p.ProductCode.Equals("EHACERT", StringComparison.CurrentCultureIgnoreCase));
                    if (certProduct != null) {
                        iProdES.Add(jobInfo.JobID, certProduct.ID, 1, this.LoggedInUserID);
                        uow.SaveAllChanges();
                    }
                }
            }
        }

        public EHAJobIncidentProduct SetCostsOnCalloutIncidentProduct(int jobID, decimal costs) {
            try {
                using (var uow = new UnitOfWorkMC()) {
                    var iProdES = new IncidentProductES(uow);
                    var iProd = iProdES.UpdateCalloutProductCost(jobID, costs);
                    if (iProd != null) uow.SaveAllChanges();
                    return iProd;
                }

            } catch (Exception ex) {
                Logging.LogMessage("JobDS.SetCostsOnCalloutIncidentProduct() " + ex.ToString(), this.RawUserID, this.LoggedInSessionID);
                return null;
            }
        }

        public int? GetJobViewInvoiceIDForJob(int jobID) {

            using (var uow = new UnitOfWorkMC()) {
                var rep = new JobRepository(uow);
                return rep.GetQueryByID(jobID).Select(j => j.InvoiceID).FirstOrDefault();
            }
        }

        public int CompleteMultipleLostJobs(List<int> jobIDs, decimal amount, decimal cost) {
            int retVal = 0;
            var loginName = UserAS.GetLoginName(LoggedInUserID);

            using (var uow = new UnitOfWorkMC()) {
                //make our services
                var jobES = new JobES(uow);
                var jobNoteES = new JobNoteES(uow);

                //make our repo
                var jrep = new JobRepository(uow);

                foreach (int jobID in jobIDs) {
                    //double check that this is a valid lost job.
                    var sts = jrep.GetQueryByID(jobID).Where(j => j.Status.HasValue).Select(j => j.Status.Value).FirstOrDefault();
                    if (sts == (int)JobStatusCodes.Lost) {

                        //update amount
                        jobES.UpdatePrice(jobID, amount, LoggedInUserID, "Changed job price from {0} to {1} via Complete Lost Job Wizard");

                        //update cost
                        jobES.UpdateCost(jobID, cost, LoggedInUserID, "Changed job cost from {0} to {1} via Complete Lost Job Wizard");

                        //set to LostJobComplete
                        jobES.SetLostJobComplete(jobID, LoggedInUserID);

                        //Create a note
                        jobNoteES.CreateNewNote(jobID, "Lost to Complete wizard performed.", loginName, JobNoteTypes.JobSystemNoteMenuOption);

                        retVal++;
                    }
                }
                uow.SaveAllChanges();
            }

            return retVal;
        }

        public List<EasyLinkKVP<string, string>> GetJobAttachmentTypesForDDL(bool addBlank, bool isVendor) {
            using (var uow = new UnitOfWorkMC()) {
                var rep = new MenuAttachmentTypeRepository(uow);

                var ret = new List<EasyLinkKVP<string, string>>();

                if (addBlank) ret.Add(new EasyLinkKVP<string, string>() { Key = "0", Value = string.Empty });

                IQueryable<MenuEHAAttachmentType> attchTypes = rep.GetQuery().Where(a => a.Status).OrderBy(a => a.ListOrder);
                if (isVendor) attchTypes = attchTypes.Where(a => a.ShowToVendor);

                ret.AddRange(attchTypes.Select(a => new EasyLinkKVP<string, string>() {
                    Key = a.ID.ToString(),
                    Value = a.Description
                }).ToList());

                return ret;
            }
        }

    }
}
