using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.Job
{
    public class JobES : EntityServiceMC<EasyLinkBusiness.Models.EHAJobView>
    {
        #region local vars
        private EasyLinkBusiness.Models.EHAJobView mCacheJob;
        #endregion
        #region constructor
        public JobES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            this.mCacheJob = null;
        }
        #endregion

        public EasyLinkBusiness.Models.EHAJobView SetJobStatus(int jobID, EasyLinkGlobals.Enums.JobStatus jobStatus, int userID)
        {
            if (jobStatus == JobStatus.Complete || jobStatus == JobStatus.Completion_Code_Submitted)
                throw new EasyLinkException("Cannot complete a job like this. Call the Complete Job method instead");

            return this.SetJobStatusInternal(jobID, null, jobStatus, userID);
        }
        
        public EasyLinkBusiness.Models.EHAJobView SetLostJobComplete(int jobID, int userID)
        {
            //Ensures job is in Lost - Awaiting Invoice, if not, this method wasn't fired in the appropriate context and job will not be set to complete
            var currentStatusID = this.GetJobQueryByID(jobID).Where(j => j.Status.HasValue).Select(j => j.Status.Value).FirstOrDefault();
            if (currentStatusID == (int)JobStatus.Lost_Awaiting_Invoice)
                return this.SetJobStatusInternal(jobID, null, JobStatus.Complete, userID);
            else
                return null; //job isn't in the appropriate status to close
        }

        private EasyLinkBusiness.Models.EHAJobView SetJobStatusInternal(int jobID, EasyLinkBusiness.Models.EHAJobView job, EasyLinkGlobals.Enums.JobStatus jobStatus, int userID)
        {
            if (job == null)
                job = this.GetJobByID(jobID);

            if(job == null)
                throw new NullReferenceException("Could not find job " + jobID.ToString());

            //Ensures entity is attached so it's going to the database
            if (this.Context<Models.EasyLinkEntities>().Entry(job).State == System.Data.Entity.EntityState.Detached)
                this.Context<Models.EasyLinkEntities>().EHAJobView.Attach(job);

            if (job.Status.HasValue && job.Status.Value == (int)jobStatus)
                return job; //Short circuits this method to ensure the status isn't the same and doesn't get re-written and therefore bloat the status history

            //Get one-off properties (these are always expected to be the same given the same status), so prob will never be re-fetched from db
            var statusRepo = new DataAccess.Repository.Job.MenuJobStatusRepository(unitOfWork);
            var isWorkFlowStatus = statusRepo.GetIsWorkflowStep(jobStatus);

            //Add the status history record, but logic is dependent on the job being a non-workflow status
            var st = new EHAJobViewStatus();
            st.EHAJobView = job;
            st.InsertedByID = userID;
            st.InsertedDate = DateTime.Now;
            st.StatusID = (int)jobStatus;
            unitOfWork.context<Models.EasyLinkEntities>().EHAJobViewStatus.Add(st);

            if (isWorkFlowStatus)
                job.Status = (int)jobStatus;

            //**** special business rules to perform before setting status *****//
            if (jobStatus == JobStatus.Parts_Fitted_Pending_Certification && !job.AR_DateTime.HasValue)
                job.AR_DateTime = DateTime.Now;

            return job;
        }

        protected internal EasyLinkBusiness.Models.EHAJobView CompleteJob(int jobID, string completionCode, int userID)
        {
            var job = this.GetJobByID(jobID);
            job.JC_Code = completionCode;
            job.Status = (int)JobStatus.Complete;
            job.JC_DateTime = DateTime.Now;
            job.EHAJobViewStatus.Add(new EHAJobViewStatus() { InsertedByID = userID, InsertedDate = DateTime.Now, StatusID = (int)JobStatus.Complete });

            return job;
        }

        protected internal EasyLinkBusiness.Models.EHAJobView UpdatePrice(int jobID, decimal amount, int userID, string reason)
        {
            if (Decimal.Compare(amount, 0) == 0) //i.e. amount is 0
                return null;

            var job = this.GetJobByID(jobID);

            double fromAmount = job.JobAmount.HasValue ? job.JobAmount.Value : 0;
            double toAmount = fromAmount + Convert.ToDouble(amount);
            job.JobAmount = toAmount;

            var jobNoteES = new EasyLinkBusiness.EntityServices.Job.JobNoteES(unitOfWork);
            jobNoteES.CreateNewNote(job, string.Format(reason, fromAmount.ToString("c"), toAmount.ToString("c")), UserAS.GetLoginName(userID), JobNoteTypes.JOB_AMOUNT);

            return job;
        }

        protected internal EasyLinkBusiness.Models.EHAJobView UpdateCost(int jobID, decimal amount, int userID, string reason)
        {
            if (Decimal.Compare(amount, 0) == 0) //i.e. amount is 0
                return null;

            var job = this.GetJobByID(jobID);

            decimal fromAmount = job.VendorPrice.HasValue ? job.VendorPrice.Value : 0;
            decimal toAmount = fromAmount + amount;
            job.VendorPrice = toAmount;

            var jobNoteES = new EasyLinkBusiness.EntityServices.Job.JobNoteES(unitOfWork);
            jobNoteES.CreateNewNote(job, string.Format(reason, fromAmount.ToString("c"), toAmount.ToString("c")), UserAS.GetLoginName(userID), JobNoteTypes.VENDOR_PRICE);

            return job;
        }

        protected internal EasyLinkBusiness.Models.EHAJobView UploadDummyJobSheet(EasyLinkBusiness.Models.EHAJobView job, int jobID, string fileName, int userID, byte[] attachment)
        {
            if(job == null)
                job = this.GetJobByID(jobID);

            if (job == null)
                throw new NullReferenceException("Could not find job " + jobID.ToString());

            //Ensures entity is attached so it's going to the database
            if (this.Context<Models.EasyLinkEntities>().Entry(job).State == System.Data.Entity.EntityState.Detached)
                this.Context<Models.EasyLinkEntities>().EHAJobView.Attach(job);

            if (string.IsNullOrWhiteSpace(fileName))
                fileName = string.Empty;
            else
            {
                if (fileName.Length > 100)
                    fileName = fileName.Substring(0, 100);
            }

            var now = DateTime.Now; //Going to use the same time

            var newJobDoc = new EasyLinkBusiness.Models.EHAJobViewDoc();
            newJobDoc.Filename = fileName;
            newJobDoc.FileAttachment = attachment;
            newJobDoc.FileType = ".pdf";
            newJobDoc.FileLength = attachment.Length;
            newJobDoc.AttachmentTypeID = 1; //This attachment type is always 1 = Dummy Job Sheet
            newJobDoc.InsertedByID = userID;
            newJobDoc.InsertedDate = now; //set insertedDate value = now
            newJobDoc.JobViewID = jobID;
            newJobDoc.ExternalUploadByID = userID;
            newJobDoc.ExternalUploadDate = now;

            unitOfWork.context<Models.EasyBuildDocumentEntities>().EHAJobViewDocs.Add(newJobDoc);

            job.DocumentationAttached = true;

            return job;
        }

        protected internal EasyLinkBusiness.Models.EHAJobView UpdateJobAllocated(int jobID, EasyLinkBusiness.Models.EHAJobView job, int vendorID, int technicanID, decimal vendorPrice)
        {
            if (job == null)
                job = this.GetJobByID(jobID);

            if (job == null)
                throw new NullReferenceException("Could not find job " + jobID.ToString());

            //Ensures entity is attached so it's going to the database
            if (this.Context<Models.EasyLinkEntities>().Entry(job).State == System.Data.Entity.EntityState.Detached)
                this.Context<Models.EasyLinkEntities>().EHAJobView.Attach(job);

            //allocated table
            if (vendorID == 0)
                job.VendorID = null;
            else
            {
                job.VendorID = vendorID;
            }

            if (technicanID == 0)
                job.UserID = null;
            else
            {
                job.UserID = technicanID;
            }

            job.VendorPrice = vendorPrice;

            //Clear it on every allocation
            job.AR_DateTime = null;
            job.JR_DateTime = null;
            
            return job;
        }

        protected internal EasyLinkBusiness.Models.EHAJobView UpdateJobArrived(int jobID, EasyLinkBusiness.Models.EHAJobView job, int? arrivingTechnicianID, int userID)
        {
            if (job == null)
                job = this.GetJobByID(jobID);

            if (job == null)
                throw new NullReferenceException("Could not find job " + jobID.ToString());

            //Ensures entity is attached so it's going to the database
            if (this.Context<Models.EasyLinkEntities>().Entry(job).State == System.Data.Entity.EntityState.Detached)
                this.Context<Models.EasyLinkEntities>().EHAJobView.Attach(job);

            var now = DateTime.Now; //Use a single moment in time for any dates coming from here
            
            if(job.WorkTypeID.HasValue && job.WorkTypeID.Value == (int)EasyLinkGlobals.Enums.WorkTypes.REPAIR)
                this.SetJobStatusInternal(job.ID, job, JobStatus.Parts_Fitted_Pending_Certification, userID);
            else
                this.SetJobStatusInternal(job.ID, job, JobStatus.Job_Activity, userID);

            job.AR_DateTime = now;

            if (!job.JA_DateTime.HasValue) //JA_DateTime isn't set before, set it now
                job.JA_DateTime = now; //Job Activity

            if (job.JR_DateTime != null)
                job.JR_DateTime = null;

            if (arrivingTechnicianID != null) 
            {
                if (job.UserID != null)
                    if(arrivingTechnicianID != job.UserID)
                        job.UserID = (int)arrivingTechnicianID;
            }

            return job;
        }

        protected internal EasyLinkBusiness.Models.EHAJobView UpdateJobEnroute(int jobID, EasyLinkBusiness.Models.EHAJobView job, int? enrouteTechnicianID, int userID)
        {
            if (job == null)
                job = this.GetJobByID(jobID);

            if (job == null)
                throw new NullReferenceException("Could not find job " + jobID.ToString());

            //Ensures entity is attached so it's going to the database
            if (this.Context<Models.EasyLinkEntities>().Entry(job).State == System.Data.Entity.EntityState.Detached)
                this.Context<Models.EasyLinkEntities>().EHAJobView.Attach(job);

            var now = DateTime.Now; //Use a single moment in time for any dates coming from here

            //repair or maintenance?
            if (job.WorkTypeID.HasValue && job.WorkTypeID.Value == (int)EasyLinkGlobals.Enums.WorkTypes.REPAIR)
                this.SetJobStatusInternal(job.ID, job, JobStatus.Travelling_To_Site, userID);
            else
                this.SetJobStatusInternal(job.ID, job, JobStatus.Travelling_To_Site, userID);

            job.ER_DateTime = now;

            return job;
        }
        #region private domain
        private EasyLinkBusiness.Models.EHAJobView GetJobByID(int jobID)
        {
            if (mCacheJob == null || mCacheJob.ID != jobID)
            {
                var repo = new DataAccess.Repository.Job.JobRepository(unitOfWork);
                mCacheJob = repo.getEntityByID(jobID);

                if (mCacheJob == null)
                    throw new NullReferenceException("Job ES could not find job for ID " + jobID);
            }

            return mCacheJob;
        }

        private IQueryable<EasyLinkBusiness.Models.EHAJobView> GetJobQueryByID(int jobID)
        {
            var repo = new DataAccess.Repository.Job.JobRepository(unitOfWork);
            return repo.GetQueryByID(jobID);
        }
        #endregion

        #region business rules
        [Obsolete("Use the method in the to the JobDS class - GetJobStatusesForDDL()")]
        public List<EasyLinkKVP<string, string>> GetDDLStatuses(bool allowSelectNone = false)
        {
            var result = new List<EasyLinkKVP<string, string>>();
            var repo = new DataAccess.Repository.Job.JobRepository(unitOfWork);

            if (allowSelectNone)
                result.Add(new EasyLinkKVP<string, string>() { Key = "0", Value = string.Empty });

            result.AddRange(repo.GetJobViewStatusList());
            return result;
        }
        #endregion
    }
}
