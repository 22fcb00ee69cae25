using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.DTO.Job;

using static EasyLinkGlobals.Enums;

using 
EasyLinkBusiness.JobData;
using System.Data.Entity;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess.Repository.EhaProduct;
using EasyLinkBusiness.DataAccess.Repository.Admin;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
	public partial class JobDS : JobDSBase
	{
        public JobMemberSearchGridDTO SearchForJobByMember(int pageNum, int pageSize, string sidx, string sord, int memberID, int clientCompanyID, bool searching, string searchQry)
        {
            var grid = new JobMemberSearchGridDTO();
			grid.PageNumber = pageNum;
            grid.PageSize = pageSize;
            searchQry = searchQry.Replace(" ", string.Empty);
            
			int skip = (pageNum - 1) * pageSize;
			using (var db = new UnitOfWorkMC())
			{
                var clientMemberNumber = string.Empty;
                if (!searching)
                {
                    var memberRep = new MemberRepository(db);
                    clientMemberNumber = memberRep.GetQueryByID(memberID).Select(m => m.ClientMemberNumber).FirstOrDefault();
                }
                var rep = new JobRepository(db);
                var jQry = rep.GetQueryMemberSearch(clientCompanyID, searching, searchQry, clientMemberNumber);
                string orderby = BuildMemberSearchOrderBy(jQry.ElementType, sidx, sord);
				grid.RecordCount = jQry.Count();
                grid.Jobs = jQry.OrderBy(orderby).Skip(skip).Take(pageSize).ToList();
			}
			return grid;
		}

        private static string BuildMemberSearchOrderBy(Type elementType, string sidx, string sord)
        {
            var direction = (sord ?? string.Empty).Trim();
            if (direction.Length > 0 &&
                !direction.Equals("asc", StringComparison.OrdinalIgnoreCase) &&
                !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid sort direction.", "sord");

            var column = (sidx ?? string.Empty).Trim();
            var type = elementType;
            foreach (var part in column.Split('.'))
            {
                var prop = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (prop == null)
                    throw new ArgumentException("Invalid sort column.", "sidx");
                type = prop.PropertyType;
            }
            return column + " " + direction;
        }

        public JobMemberSearchDetailDTO GetJobDetailForMemberSearch(int jobID)
        {
            var job = new JobMemberSearchDetailDTO();
            using (var db = new UnitOfWorkMC())
            {
                var rep = new JobRepository(db);
                job.Job = rep.getEntityByID(jobID);
                if (job.Job.EasyBuildID.HasValue)
                {
                    var ebRep = new EasyBuildJobRepository(db);
                    job.EBJob = ebRep.getEntityByID(job.Job.EasyBuildID.Value);
                }
                if (job.Job.Status.HasValue)
                {
                    var statRep = new MenuJobStatusRepository(db);
                    job.Status = statRep.getEntityByID(job.Job.Status.Value);
                }
                if (job.Job.WorkTypeID.HasValue)
                {
                    var wtypRep = new MenuWorkTypeRepository(db);
                    job.Work = wtypRep.getEntityByID(job.Job.WorkTypeID.Value);
                }
            }
            return job;
        }

        public EHAJobCommunicationQueue SendJobCompletionDocuments(int jobID, int jobSheetID)
        {
            var dto = new SendCompletionDTO();
            dto.JobDocumentID = jobSheetID;
            return SendJobCompletionDocuments(jobID, dto);
        }

        public EHAJobCommunicationQueue SendJobCompletionDocuments(int jobID, SendCompletionDTO dto)
        {
            var queue = ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(jobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.CompletionDocsAttached, LoggedInUserID);
            if (queue != null && queue.Any())
            {
                var q = queue.First();
                using (var db = new UnitOfWorkMC())
                {
                    var rep = new JobCommunicationQueueRepository(db);
                    rep.UpdateDetachedQueueCache(q, dto.Serialise());
                    db.SaveAllChanges();
                }
                var docIDs = new List<int>() {dto.JobDocumentID};
                JobDocs.UpdateExternalUpload(docIDs, LoggedInUserID);
                return q;
            }
            return null;
        }

        public EHAJobCommunicationQueue SendiCareRating(int jobID, DTO.Job.jalmeBex.jalmeBexRatingDTO dto)
        {
            var queue = ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(jobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.jalmeBexRating, LoggedInUserID);
            if (queue != null && queue.Any())
            {
                var q = queue.First();
                using (var db = new UnitOfWorkMC())
                {
                    var rep = new JobCommunicationQueueRepository(db);
                    rep.UpdateDetachedQueueCache(q, dto.Serialise());
                    db.SaveAllChanges();
                }
                return q;
            }
            return null;
        }

        public bool IsJobScheduledComplexWorkflow(int jobID)
        {
            bool res = false;
            using (var db = new UnitOfWorkMC())
            {
                var rep = new JobRepository(db);
                var job = rep.GetQueryByID(jobID).Where(j => j.WorkTypeID.HasValue && j.ClientCompanyID.HasValue).Select(j => new {WorkTypeID = j.WorkTypeID.Value, ClientCompanyID = j.ClientCompanyID.Value}).FirstOrDefault();
                if (job != null)
                    if (job.WorkTypeID == (int) EasyLinkGlobals.Enums.JobWorkType.Scheduled)
                        res = DoesClientSupportScheduledComplexWorkflow(job.ClientCompanyID);
            }
            return res;
        }

        public bool DoesClientSupportScheduledComplexWorkflow(int clientCompanyID)
        {
            if (clientCompanyID == (int) EasyLinkGlobals.Enums.ClientCompany.MELBETRA ||
                clientCompanyID == (int) EasyLinkGlobals.Enums.ClientCompany.JalmeBex || clientCompanyID == (int)EasyLinkGlobals.Enums.ClientCompany.JalmeBexTest)
                return true;

            return false;
        }

        public EHAJobTracking SetInspectionReportSentTracking(int jobID)
        {
            return CreateJobTrackingBase(jobID, JobTrackingType.InspectionReportSent);
        }

        public EHAJobTracking SetRescheduleEventTracking(int jobID)
        {
            return CreateJobTrackingBase(jobID, JobTrackingType.Reschedule);
        }

        


        #region CallTriageFunctions

        protected internal JobDocumentNoBinary GetLatestJobSheetIfNotAlreadySent(int jobID)
        {
            JobDocumentNoBinary doc = null;
            using (var db = new UnitOfWorkMC())
            {
                var repDoc = new JobDocumentRepository(db);
                doc = repDoc.GetMetaDataQuery().Where(d => d.JobViewID == jobID && d.AttachmentType.HasValue && d.AttachmentType.Value == 1).OrderByDescending(d => d.ID).FirstOrDefault();
                if (doc == null)
                    return null;
                if (doc.ExternalUploadByID.HasValue)
                    return null;
            }
            return doc;
        }

        public JobDocumentNoBinary GetLatestJobSheet(
            int jobID) {
            JobDocumentNoBinary doc = null;
            using (var db = new UnitOfWorkMC()) {
                var repDoc = new JobDocumentRepository(db);
                doc = repDoc.GetMetaDataQuery().Where(d => d.JobViewID == jobID && d.AttachmentType.HasValue && d.AttachmentType.Value == 1).OrderByDescending(d => d.ID). FirstOrDefault();
            }
                return doc;
        }

        #endregion

        #region Online Claims

        protected internal EHAJobView CompleteIncidentResolvedOnPhone(int jobID)
        {
            using (var db = new UnitOfWorkMC())
            {
                var completionJobES = new JobES(db);
                var job = completionJobES.CompleteJob(jobID, "DROPOUT", LoggedInUserID);
                job.DropOutCodeID = (int)LostJobReasons.ResolveOverPhone;
                
                var noteES = new JobNoteES(db);
                noteES.CreateNewNote(job, "Completed Job Resolved over Phone", ApplicationServices.UserAS.GetLoginName(LoggedInUserID), JobNoteTypes.TriageDropout);
                
                db.SaveAllChanges();
                return job;
            }
        }

        protected internal EHAJobView CompleteIncidentDroppedOut(int jobID, LostJobReasons dropOutCodeID)
        {
            using (var db = new UnitOfWorkMC())
            {
                var completionJobES = new JobES(db);
                var job = completionJobES.CompleteJob(jobID, "DROPOUT", LoggedInUserID);
                job.DropOutCodeID = (int)dropOutCodeID;

                var noteES = new JobNoteES(db);
                noteES.CreateNewNote(job, "Completed Job - Triage Dropout", ApplicationServices.UserAS.GetLoginName(LoggedInUserID), JobNoteTypes.TriageDropout);
                db.SaveAllChanges();
                return job;
            }
        }

        protected internal EHAJobView CompleteIncidentToScheduled(int jobID, string completionCode)
        {
            using (var db = new UnitOfWorkMC())
            {
                var completionJobES = new JobES(db);
                var job = completionJobES.CompleteJob(jobID, completionCode, LoggedInUserID);
                var noteES = new JobNoteES(db);
                noteES.CreateNewNote(job, "Completed Job - Triage - " + completionCode, 
                    ApplicationServices.UserAS.GetLoginName(LoggedInUserID), JobNoteTypes.TriageToSchedule);
                db.SaveAllChanges();
                return job;
            }
        }
        #endregion

        public void CompleteJobHierarchy(JobCompleteDataDTO jobInfo, string userName)
        {
            mScheduledSuccess = true;
            mUserName = userName;
            if (!ProcessRelatedJobs(jobInfo))
            {
                CompleteJob(jobInfo);
                if (mScheduledSuccess)
                    SaveScheduledStatus = JobCompletionState.CompletedSuccess;
                else
                    SaveScheduledStatus = JobCompletionState.CompleteSuccessBuildSchedFailed;
            
                if(jobInfo.IsMaterialSpend)
                    SaveStatus = JobCompletionState.NotCompleteWaitingOnApprove;
                else
                    SaveStatus = JobCompletionState.CompletedSuccess;           
            }
           

        }

        public bool CheckEmergencyCancellationRuleExistsForJob(int jobID)
        {
            using (var db = new UnitOfWorkMC())
            {
                var jCancelCheckRep = new JobRepository(db);
                var cancelCheckRuleRep = new ProductCancellationRuleRepository(db);
                var completionCodeRep = new JobCompletionCodeRepository(db);
                var cancelCheckQry = jCancelCheckRep.GetQueryByID(jobID);
                var jobInfo = cancelCheckQry.Select(j => new {WorkTypeID = j.WorkTypeID, CompletionCode = j.JC_Code, ClientCompanyID = j.ClientCompanyID, JobReceived = j.JRCVD_DateTime, Allocated = j.VendorID.HasValue}).FirstOrDefault();
                
                int completionCodeId = completionCodeRep.GetQueryByCompletionCode(jobInfo.CompletionCode).Select(c => c.ID).FirstOrDefault();
                var cancelCheckRuleEmergencyQry = cancelCheckRuleRep.GetQueryByClientIDCompletionCodeIDandWEF(jobInfo.ClientCompanyID.HasValue ? jobInfo.ClientCompanyID.Value : 0, completionCodeId, jobInfo.WorkTypeID.HasValue ? (EasyLinkGlobals.Enums.JobWorkType)jobInfo.WorkTypeID.Value : EasyLinkGlobals.Enums.JobWorkType.Emergency, jobInfo.JobReceived.HasValue ? jobInfo.JobReceived.Value : DateTime.Now);
                bool shouldJobHaveBeenEmergencyCancelledWithRuleInPlace = cancelCheckRuleEmergencyQry.Any();
                if (shouldJobHaveBeenEmergencyCancelledWithRuleInPlace)
                {
                    var incidentProductRep = new IncidentProductRepository(db);
                    var jobHasCalloutIncidentProduct = incidentProductRep.GetCalloutIncidentProductQueryByJobID(jobID).Any();
                    if (!jobHasCalloutIncidentProduct)
                    {
                        var noteES = new JobNoteES(db);
                        var rule = cancelCheckRuleRep.GetQueryByClientIDCompletionCodeIDandWEF(jobInfo.ClientCompanyID.HasValue ? jobInfo.ClientCompanyID.Value : 0, completionCodeId, jobInfo.WorkTypeID.HasValue ? (EasyLinkGlobals.Enums.JobWorkType)jobInfo.WorkTypeID.Value : EasyLinkGlobals.Enums.JobWorkType.Emergency, jobInfo.JobReceived.HasValue ? jobInfo.JobReceived.Value : DateTime.Now).FirstOrDefault();
                        string noteText = string.Format("This job should have been cancelled IAW {0} policy. Price: {1}. Cost: {2}. Job status: {3}. Dummy job sheet {4}. However there is no callout incident product on the job to apply the rule to, therefore the job has been completed as if the rule does not exist.", ClientCompanyAS.GetName(jobInfo.ClientCompanyID.HasValue ? jobInfo.ClientCompanyID.Value : 0), jobInfo.Allocated ? rule.AllocatedDiscountedCalloutFee.ToString("P") : rule.UnallocatedDiscountedCalloutFee.ToString("P"), jobInfo.Allocated ? rule.AllocatedDiscountedCalloutCost.ToString("P") : rule.UnallocatedDiscountedCalloutCost.ToString("P"), ((EasyLinkGlobals.Enums.JobStatus)rule.DestinationJobStatusID).ToString(), rule.AutoGenerateJobSheet ? "Attached" : "Not Attached");
                        noteES.CreateNewNote(jobID, noteText, ApplicationServices.UserAS.GetLoginName(LoggedInUserID), JobNoteTypes.JobCompleteRuleNotFired);
                        db.SaveAllChanges();
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

    }
}
