using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.DataAccess.Repository.Job;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public partial class JobDS : JobDSBase
    {
        private bool ProcessRelatedJobs (DTO.Job.JobCompleteDataDTO childJobInfo)
        {
            bool success = true;

            // Re-allocation jobs...  
            var childJobRelatedJobInfo = new EasyLinkBusiness.JobData.RelatedJobs(childJobInfo.JobID, Enums.JobRelationshipTypes.ChildToParent);
            childJobRelatedJobInfo.Load();
            if (childJobRelatedJobInfo.DoIHaveAParent())
            {
                if (childJobRelatedJobInfo.CanParentComplete())
                {
                    var parentJob = new EasyLinkBusiness.DTO.Job.JobCompleteDataDTO();
                    parentJob.IsMaterialSpend = false;
                    parentJob.JcCode = "REALLOC";
                    parentJob.JobID = childJobRelatedJobInfo.ParentJobID;
                    parentJob.JobNo = childJobRelatedJobInfo.ParentJobNo;
                    parentJob.ClientCompanyID = EasyLinkBusiness.JobData.JobDetails.GetJobClientCompany(parentJob.JobID);

                    // Close the Re-Allocation Job.....
                    if (CompleteJob(childJobInfo))
                    {
                        string noteText;
                        noteText = string.Format("Re-allocation job - {0} of parent job {1}.", parentJob.JcCode, childJobRelatedJobInfo.ParentJobNo);
                        if (!SaveNote(childJobInfo.JobID, noteText)) success = false;
                    }
                    else
                    {
                        success = false;
                    }

                    // Close the Parent Job.....
                    if (success)
                    {
                        if (CompleteJob(parentJob))
                        {
                            string noteText;
                            noteText = string.Format("Re-allocated trade job. This job was automatically completed when the re-allocation job {0} was completed. Reallocation job completion code {1}",childJobInfo.JobNo,childJobInfo.JcCode);
                            if (!SaveNote(parentJob.JobID, noteText)) success = false;
                        }
                        else
                        {
                            success = false;
                        }

                    }

                    if (success)
                    {
                        if (mScheduledSuccess)
                            SaveScheduledStatus = Enums.JobCompletionState.Success;
                        else
                            SaveScheduledStatus = Enums.JobCompletionState.Partial;

                        if (childJobInfo.IsMaterialSpend)
                            SaveStatus = Enums.JobCompletionState.MaterialSpend;
                        else
                            SaveStatus = Enums.JobCompletionState.Success;
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private bool CompleteJob (DTO.Job.JobCompleteDataDTO jobInfo)
        {
            bool success = false;
            string ret = string.Empty;

            int currentUserID = this.LoggedInUserID;

            var jobStatus = GetJobStatusBase(jobInfo.JobID);
            if (jobStatus == EasyLinkGlobals.Enums.JobStatus.Completed)
                return true;
            if (jobStatus == EasyLinkGlobals.Enums.JobStatus.Exported)
                return true;

            // Create scheduled works job if necessary...
            mScheduledSuccess = CreateScheduledWorksJob(jobInfo);

            var compStatus = EasyLinkBusiness.JobBusiness.JobCompletion.GetCompletionStatus(jobInfo.JobID);

            var cancellationStatus = CheckApplyCancellationRule(jobInfo);
            if (cancellationStatus.HasValue) { compStatus = cancellationStatus.Value; }

            if (jobInfo.IsMaterialSpend)
            {
                // Material Spend Job - Update job and email
                ret = EasyLinkBusiness.JobData.JobDetails.UpdateCompletedTimeWMaterialSpend(jobInfo.JobID, jobInfo.JcCode, jobInfo.MaterialSpend, jobInfo.Certificate);

                if (ret == string.Empty)
                {
                    EasyLinkBusiness.JobData.JobDetails.UpdateJobStatus(jobInfo.JobID, compStatus, currentUserID);
                    success = true;
                    EasyLinkBusiness.ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(jobInfo.ClientCompanyID, jobInfo.JobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Complete, currentUserID);
                }
                else
                {
                    SaveStatus = EasyLinkGlobals.Enums.JobCompletionState.Error;
                    SaveMessage = "Failed to update completed time and material spend: " + ret;
                }
            }
            else
            {
                // Regular Job - update job
                ret = EasyLinkBusiness.JobData.JobDetails.UpdateCompletedTime(jobInfo.JobID, jobInfo.JcCode);

                if (ret == string.Empty)
                {
                    EasyLinkBusiness.JobData.JobDetails.UpdateJobStatus(jobInfo.JobID, compStatus, currentUserID);
                    success = true;
                    EasyLinkBusiness.ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(jobInfo.ClientCompanyID, jobInfo.JobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Complete, currentUserID);
                }
                else
                {
                    SaveStatus = EasyLinkGlobals.Enums.JobCompletionState.Error;
                    SaveMessage = "Failed to update completed time: " + ret;
                }
            }

            return success;
        }

        private Enums.JobStatus? CheckApplyCancellationRule(JobCompleteDataDTO jobInfo)
        {
            Enums.JobStatus? retVal = null;

            using (var uow = new UnitOfWorkMC())
            {
                var jobRepo = new JobRepository(uow);
                var cancRepo = new EasyLinkBusiness.DataAccess.Repository.EhaProduct.ProductCancellationRuleRepository(uow);
                var jcRepo = new EasyLinkBusiness.DataAccess.Repository.Admin.JobCompletionCodeRepository(uow);

                var completionCodeId = jcRepo.GetQueryByCompletionCode(jobInfo.JcCode).Select(c => c.ID).FirstOrDefault();
                var workType = jobRepo.GetQueryByID(jobInfo.JobID).Select(j => new { j.WorkTypeID, Allocated = j.VendorID.HasValue, JobReceived = j.JRCVD_DateTime }).FirstOrDefault();
                var rule = cancRepo.GetQueryByClientIDCompletionCodeIDandWEF(jobInfo.ClientCompanyID, completionCodeId, (Enums.JobWorkType)(workType.WorkTypeID.HasValue ? workType.WorkTypeID.Value : 1), workType.JobReceived.HasValue ? workType.JobReceived.Value : DateTime.Now).FirstOrDefault();
                if (rule != null)
                {
                    var repo = new EasyLinkBusiness.DataAccess.Repository.Job.IncidentProductRepository(uow);
                    var calloutProductManager = new EasyLinkBusiness.EntityServices.Job.IncidentProductES(uow);
                    var incidentNoteManager = new JobNoteES(uow);
                    var jobManagerUI = new JobES(uow);

                    retVal = (Enums.JobStatus)rule.DestinationJobStatusID;

                    // Check for a compatible callout product....
                    var incidentProduct = repo.GetCalloutIncidentProductByJobID(jobInfo.JobID);
                    if (incidentProduct != null)
                    {
                        var ehaJobView = jobRepo.getEntityByID(jobInfo.JobID);
                        bool abandonApply = false;
                        if (rule.ProcessHeld)
                        {
                            if (ehaJobView.Status.HasValue && ehaJobView.Status.Value != (int)Enums.JobStatus.Held)
                            {
                                ehaJobView.ProcessHeld = true;
                                retVal = Enums.JobStatus.Held;
                            }
                            else
                            {
                                abandonApply = true;
                            }
                        }

                        if (!abandonApply)
                        {
                            // Reverse out callout products....
                            calloutProductManager.ReverseOutCalloutProduct(jobInfo.JobID, LoggedInUserID);

                            // Create/Update cancellation callout product....
                            calloutProductManager.CreateCancelRuleCalloutProduct(incidentProduct, jobInfo.JobID, rule, workType.Allocated, LoggedInUserID);

                            // Create cancellation note...
                            string cancellationNoteText = string.Format("Cancelled job IAW {0} policy. Price: {1}. Cost: {2}. Job status: {3}. Dummy job sheet {4}. Make Held {5}.",
                                EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetName(jobInfo.ClientCompanyID),
                                workType.Allocated ? rule.AllocatedDiscountedCalloutFee.ToString("P") : rule.UnallocatedDiscountedCalloutFee.ToString("P"),
                                workType.Allocated ? rule.AllocatedDiscountedCalloutCost.ToString("P") : rule.UnallocatedDiscountedCalloutCost.ToString("P"),
                                retVal.ToString(),
                                rule.AutoGenerateJobSheet ? "Attached" : "Not Attached",
                                rule.ProcessHeld ? "Yes" : "Not");

                            incidentNoteManager.CreateNewNote(jobInfo.JobID, cancellationNoteText, EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(LoggedInUserID), Enums.JobNoteTypes.System);

                            // Dummy job sheet if required...
                            if (rule.AutoGenerateJobSheet)
                                jobManagerUI.UploadDummyJobSheet(ehaJobView, jobInfo.JobID, "Cancellation Job Sheet", LoggedInUserID, EasyLinkBusiness.My.Resources.Resources.CancelledJobAttachment);
                        }
                    }
                    else
                    {
                        // Does not have a compatible callout product, so we can't apply the rule. 
                        // Create dummy note and continue as normal.
                        string cancellationNoteText = string.Format("This job should have been cancelled IAW {0} policy. Price: {1}. Cost: {2}. Job status: {3}. Dummy job sheet {4}. Make Held {5}. However there is no callout incident product on the job to apply the rule to, therefore the job has been completed as if the rule does not exist.",
                            EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetName(jobInfo.ClientCompanyID),
                            workType.Allocated ? rule.AllocatedDiscountedCalloutFee.ToString("P") : rule.UnallocatedDiscountedCalloutFee.ToString("P"),
                            workType.Allocated ? rule.AllocatedDiscountedCalloutCost.ToString("P") : rule.UnallocatedDiscountedCalloutCost.ToString("P"),
                            retVal.ToString(),
                            rule.AutoGenerateJobSheet ? "Attached" : "Not Attached",
                            rule.ProcessHeld ? "Yes" : "Not");

                        incidentNoteManager.CreateNewNote(jobInfo.JobID, cancellationNoteText, EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(LoggedInUserID), Enums.JobNoteTypes.System);
                        retVal = null;
                    }

                    // To ensure the EHAJobView's Process Held property is always set, we will need to save all to the database.
                    // This is a lot of database work even if the UnitOfWork does not have any changes.
                    // Hence why we call a specific 'SaveAll' here even though the UnitOfWork transaction would be commited later.
                    uow.SaveAllChanges();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Creates the Scheduled Works Job.
        /// </summary>
        /// <param name="jobInfo">The job completion data.</param>
        private bool CreateScheduledWorksJob (DTO.Job.JobCompleteDataDTO jobInfo)
        {
            bool success = true;

            success = EasyLinkBusiness.JobBusiness.ScheduledJob.CreateScheduledWorksJob(jobInfo.JobID, jobInfo.JobNo, this.LoggedInUserID, this.mUserName, Enums.JobCreationSource.WebJobCompleted);

            return success;
        }

        private bool SaveNote (int jobID, string noteText)
        {
            string ret;
            EasyLinkBusiness.JobData.JobNotes jn;

            jn = new EasyLinkBusiness.JobData.JobNotes(jobID, noteText, mUserName, Enums.JobNoteTypes.System, "");
            ret = jn.SaveNotes();

            if (ret == string.Empty)
                return true;
            else
                return false;
        }

        public void AddPartsListToEHAJobPartsList(int jobID, List<EasyLinkGlobals.EasyLinkKVP<int, int>> jobParts)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var jobPartsListManager = new JobPartsListES(uow);
                var clientProductRepo = new DataAccess.Repository.Admin.ClientProductRepository(uow);
                var jobPartsRepo = new DataAccess.Repository.Job.JobPartsListRepository(uow);

                MenuEHAClientProduct mecp = null;
                if (jobParts != null)
                {
                    foreach (var partsListItem in jobParts)
                    {
                        mecp = clientProductRepo.GetByID(partsListItem.Key);
                        if (mecp != null)
                        {
                            EHAJobPartsList jobParts2Server = jobPartsRepo.GetEHAJobPartsListByJobIDAndProductID(jobID, mecp.ID);
                            if (jobParts2Server == null)
                                jobPartsListManager.AddNewEHAJobPartsList(jobID, mecp.ID, mecp.ProductCode, mecp.Description, partsListItem.Value, LoggedInUserID);
                            else
                            {
                                jobPartsListManager.UpdateEHAJobPartsList(jobParts2Server.ID, jobID, mecp.ID, mecp.ProductCode, mecp.Description, partsListItem.Value, false, LoggedInUserID);
                            }
                        }
                    }

                    uow.SaveAllChanges();

                    // Mark all other existing parts lists as deleted....
                    var jobPartsList = jobPartsRepo.GetEHAJobPartsListByJobID(jobID).ToList();
                    if (jobPartsList != null)
                    {
                        // These jobparts are in the server, but not with the device.
                        EasyLinkGlobals.EasyLinkKVP<int, int> careerReceived = null;
                        foreach (var existingPart in jobPartsList)
                        {
                            if (jobParts == null || (jobParts != null && jobParts.Count == 0))
                                jobPartsListManager.UpdateEHAJobPartsList(existingPart.ID, existingPart.JobID, existingPart.ClientProductID, existingPart.Code, existingPart.Description, existingPart.Quantity, true, LoggedInUserID);
                            else
                            {
                                careerReceived = jobParts.Find(c => c.Key == existingPart.ClientProductID);
                                if (careerReceived == null)
                                    jobPartsListManager.UpdateEHAJobPartsList(existingPart.ID, existingPart.JobID, existingPart.ClientProductID, existingPart.Code, existingPart.Description, existingPart.Quantity, true, LoggedInUserID);
                            }
                        }
                    }
                    uow.SaveAllChanges();
                }
            }
        }

        public void UpdateJobCertificate (int jobID, bool certificate)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var jobPartsListManager = new JobRepository(uow);
                var job = jobPartsListManager.getEntityByID(jobID);
                if (job != null)
                    job.Certificate = certificate;
                uow.SaveAllChanges();
            }
        }

        public void ProcessEHAJobPartsList(DTO.Job.JobCompleteDataDTO jobInfo)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var jobPartsRepo = new JobPartsListRepository(uow);
                var jobPartsList = jobPartsRepo.GetEHAJobPartsListByJobID(jobInfo.JobID).ToList();
                if (jobPartsList != null)
                {
                    jobInfo.PartsList = new List<EasyLinkGlobals.EasyLinkKVP<int, int>>();
                    foreach (var jobParts in jobPartsList)
                        if (jobParts.IsDeleted == false)
                            jobInfo.PartsList.Add(new EasyLinkGlobals.EasyLinkKVP<int, int> { Key = jobParts.ClientProductID, Value = jobParts.Quantity });

                    AddPartsListToJob(jobInfo);
                }
            }
        }

        public bool AddSignatureToEHAJobTechnicianSignature(int jobID, string contractorLicenceNo, string contractorLicenceName, byte[] signature)
        {
            try
            {
                using (var uow = new UnitOfWorkMC())
                {
                    var jobTechnicianSignatureRepo = new JobTechnicianSignatureRepository(uow);
                    var jobTechnicianSignature = jobTechnicianSignatureRepo.GetJobTechnicianSignatureByJobID(jobID).ToList();
                    if (jobTechnicianSignature != null)
                        foreach (var jobTechSig in jobTechnicianSignature)
                            jobTechSig.IsDeleted = true;

                    uow.SaveAllChanges();

                    var jobTechManager = new JobTechnicianSignatureES(uow);
                    jobTechManager.CreateNewJobTechnicianSignature(jobID, contractorLicenceNo, contractorLicenceName, signature, LoggedInUserID);
                    uow.SaveAllChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                EasyLinkBusiness.Utilities.Logging.LogException(ex, this.RawUserID, this.LoggedInSessionID, EasyLinkGlobals.Enums.EHAApplication.Engineer, false);
            }

            return false;
        }
    }
}
