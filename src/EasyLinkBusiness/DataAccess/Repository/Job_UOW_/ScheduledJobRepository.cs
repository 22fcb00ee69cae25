using System;
using System.Linq;

using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class ScheduledJobRepository : RepositoryMS<EHAJobViewScheduled>
    {
        public const int ScopeOfWorkMaxLength = 4000;
        public ScheduledJobRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAJobViewScheduled getEntityByID(int id)
        {
            return (GetQueryByID(id)).FirstOrDefault();
        }

        public override IQueryable<EHAJobViewScheduled> GetQueryByID(int id)
        {
            return (from js in GetQuery() where js.ID == id select js);
        }

        protected internal IQueryable<EHAJobViewScheduled> GetQuery()
        {
            return (from _js in Context<EasyLinkEntities>().EHAJobViewScheduled select _js);
        }

        protected internal IQueryable<EHAJobViewScheduled> GetQueryByJobID(int jobID)
        {
            return (from js in GetQuery() where js.JobID == jobID select js);
        }

        protected internal EHAJobViewScheduled GetEntityByJobID(int jobID)
        {
            return (GetQueryByJobID(jobID)).FirstOrDefault();
        }

        protected internal EHAJobViewScheduled UpdateAppointment(int scheduledJobID, EHAJobViewScheduled scheduledJob, DateTime appointmentDate, int appointmentTimeslotID)
        {
            if (scheduledJob == null)
                scheduledJob = getEntityByID(scheduledJobID);

            if (scheduledJob == null)
                throw new System.NullReferenceException(string.Format("No Scheduled Job found for ID: {0}", scheduledJobID));

            if (Context<EasyLinkEntities>().Entry(scheduledJob).State == System.Data.Entity.EntityState.Detached)
                Context<EasyLinkEntities>().EHAJobViewScheduled.Attach(scheduledJob);

            scheduledJob.AppointmentDate = appointmentDate;
            scheduledJob.AppointmentTimeslotID = appointmentTimeslotID;


            return scheduledJob;
        }

        protected internal EHAJobViewScheduled UpdateJobDataFromService(int scheduledJobID, EHAJobViewScheduled scheduledJob, int scopeID, string inclusions, string exclusions, string scopeOfWork, string instructions, int paymentTypeID, decimal gstRate, decimal? priceMarkup, decimal? discount)
        {
            if (scheduledJob == null)
                scheduledJob = getEntityByID(scheduledJobID);

            if (scheduledJob == null)
                throw new System.NullReferenceException(string.Format("No Scheduled Job found for ID: {0}", scheduledJobID));

            if (Context<EasyLinkEntities>().Entry(scheduledJob).State == System.Data.Entity.EntityState.Detached)
                Context<EasyLinkEntities>().EHAJobViewScheduled.Attach(scheduledJob);

            scheduledJob.ScopeTypeID = scopeID;
            scheduledJob.Instructions = instructions;
            scheduledJob.Exclusions = exclusions;
            scheduledJob.Inclusions = inclusions;
            scheduledJob.EmergencyID = 2;
            scheduledJob.ZeroPriceJob = false;
            scheduledJob.ScopeAttached = false;
            scheduledJob.QuoteAttached = false;
            scheduledJob.PaymentTypeID = paymentTypeID;
            scheduledJob.GSTRate = gstRate;
            scheduledJob.CustomerDiscountRate = discount;
            scheduledJob.CustomerMarkupRate = priceMarkup;

            if (scopeOfWork != null)
                if (scopeOfWork.Length > ScopeOfWorkMaxLength)
                    scopeOfWork = scopeOfWork.Substring(0, ScopeOfWorkMaxLength);

            scheduledJob.ScopeOfWork = scopeOfWork;

            return scheduledJob;
        }

        protected internal EHAJobViewScheduled UpdateJobDataFromCopy(int scheduledJobID, EHAJobViewScheduled scheduledJob,  int copyFromJobID)
        {
            if (scheduledJob == null)
                scheduledJob = getEntityByID(scheduledJobID);

            if (scheduledJob == null)
                throw new System.NullReferenceException(string.Format("No Scheduled Job found for ID: {0}", scheduledJobID));

            if (Context<EasyLinkEntities>().Entry(scheduledJob).State == System.Data.Entity.EntityState.Detached)
                Context<EasyLinkEntities>().EHAJobViewScheduled.Attach(scheduledJob);

            EHAJobViewScheduled copyFromScheduledJob = this.GetEntityByJobID(copyFromJobID);
            if (copyFromScheduledJob == null)
                throw new NullReferenceException(string.Format("No scheduled job found to copy from. Job ID: {0}", copyFromJobID));

            scheduledJob.ScopeTypeID = copyFromScheduledJob.ScopeTypeID;
            scheduledJob.Instructions = copyFromScheduledJob.Instructions;
            scheduledJob.Exclusions = copyFromScheduledJob.Exclusions;
            scheduledJob.Inclusions = copyFromScheduledJob.Inclusions;
            scheduledJob.EmergencyID = copyFromScheduledJob.EmergencyID;
            scheduledJob.ZeroPriceJob = copyFromScheduledJob.ZeroPriceJob;
            scheduledJob.ScopeAttached = copyFromScheduledJob.ScopeAttached;
            scheduledJob.QuoteAttached = copyFromScheduledJob.QuoteAttached;
            scheduledJob.PaymentTypeID = copyFromScheduledJob.PaymentTypeID;
            scheduledJob.GSTRate = copyFromScheduledJob.GSTRate;
            scheduledJob.ScopeOfWork = copyFromScheduledJob.ScopeOfWork;
            scheduledJob.CertificateRequired = copyFromScheduledJob.CertificateRequired;
            scheduledJob.CustomerMarkupRate = copyFromScheduledJob.CustomerMarkupRate;
            scheduledJob.CustomerDiscountRate = copyFromScheduledJob.CustomerDiscountRate;
            
            return scheduledJob;
        }
    }
}
