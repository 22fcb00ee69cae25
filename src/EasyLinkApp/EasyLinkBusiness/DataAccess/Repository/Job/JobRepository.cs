using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using System.Data.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{

    public class JobRepository : RepositoryMS<EHAJobView>
    {
        public JobRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        [Obsolete("Use getEntityByID instead")]
        public EHAJobView GetByID(int id)
        {
            return Context<EasyLinkEntities>().EHAJobView.Where(_j => _j.ID == id).Select(_j => _j).FirstOrDefault();
        }

        public EHAJobView getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAJobView> GetQueryByID(int id)
        {
            return Context<EasyLinkEntities>().EHAJobView.Where(_j => _j.ID == id).Select(_j => _j);
        }

        public IQueryable<EHAJobView> GetQueryByJobNo(String jobNo)
        {
            return Context<EasyLinkEntities>().EHAJobView.Where(_j => 0 == Microsoft.VisualBasic.CompilerServices.Operators.CompareString(_j.Job_No, jobNo.Trim(), false)).Select(_j => _j);
        }

        /// <summary>
        /// Returns all jobs
        /// </summary>
        /// <returns></returns>
        public IQueryable<EHAJobView> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAJobView.Select(_j => _j);
        }

        [Obsolete("Use GetQuery() instead")]
        public IQueryable<EHAJobView> GetAllQuery()
        {
            return Context<EasyLinkEntities>().EHAJobView.Select(_j => _j);
        }

        public EHAJobView GetByIDWithQuotes(int id)
        {
            return Context<EasyLinkEntities>().EHAJobView.Include(j => j.EHAJobQuoteHeader.Select(h => h.EHAJobQuoteItem)).Where(_j => _j.ID == id).Select(_j => _j).FirstOrDefault();
        }

        public int GetJobStatusCountByJobIDStatusID(int jobID, EasyLinkGlobals.Enums.JobStatus statusID)
        {
            return Context<EasyLinkEntities>().EHAJobViewStatus.Where(_js => _js.JobID == jobID && _js.StatusID == (int)statusID).Select(_js => _js.ID).Count();
        }

        public EHAJobViewStatus GetNthStatusChangeByJobIDStatusID(int jobID, Enums.JobStatus jobStatus, int nthStatus)
        {
            if (nthStatus < 1)
                throw new IndexOutOfRangeException(string.Format("nthStatus is not a valid value: {0}", nthStatus.ToString()));
            else
                return Context<EasyLinkEntities>().EHAJobViewStatus
                    .Where(_js => _js.JobID == jobID && _js.StatusID == (int)jobStatus)
                    .Select(_js => _js)
                    .OrderByDescending(x => x.ID)
                    .Skip(nthStatus - 1).Take(1).FirstOrDefault();
        }

        public EHAJobViewStatus GetLastStatusChangeByJobIDStatusID(int jobID, Enums.JobStatus jobStatus)
        {
            return Context<EasyLinkEntities>().EHAJobViewStatus
                .Where(_js => _js.JobID == jobID && _js.StatusID == (int)jobStatus)
                .OrderByDescending(_js => _js.ID).Select(_js => _js).FirstOrDefault();
        }

        public List<EHAJobViewNote> GetNotesAfterThresholdByTypeID(int jobID, Enums.JobNoteTypes jobNoteType, DateTime thresholdDateTime)
        {
            var threshold = thresholdDateTime.AddMinutes(-1);
            return Context<EasyLinkEntities>().EHAJobViewNote
                .Where(_n => _n.JobViewID == jobID && _n.NoteTypeID == (int)jobNoteType && _n.AddedDate >= threshold)
                .OrderByDescending(_n => _n.ID)
                .Select(_n => _n)
                .ToList();
        }

        public EHAJobViewScheduled GetScheduledJobByJobID(int jobID)
        {
            return GetScheduledQueryByJobID(jobID).FirstOrDefault();
        }

        protected internal IQueryable<EHAJobViewScheduled> GetScheduledQueryByJobID(int jobID)
        {
            return Context<EasyLinkEntities>().EHAJobViewScheduled.Where(_s => _s.JobID == jobID).Select(_s => _s);
        }

        public List<EHAJobViewNote> getJobViewNotesByJobID(int jobid)
        {
            return GetJobNotesQueryByJobID(jobid).ToList();
        }

        public IQueryable<EHAJobViewNote> GetJobNotesQueryByJobID(int jobID)
        {
            return Context<EasyLinkEntities>().EHAJobViewNote.Where(jvn => jvn.JobViewID == jobID).Select(jvn => jvn);
        }

        public MenuEHAJobType GetJobTypeByID(int JobTypeID)
        {
            return Context<EasyLinkEntities>().MenuEHAJobType.Where(JT => JT.ID == JobTypeID).Select(JT => JT).FirstOrDefault();
        }

        public List<MenuEHAJobEvent> GetJobEventList()
        {
            return unitOfWork.context<EasyLinkEntities>().MenuEHAJobEvent.Where(_nt => _nt.Status).OrderBy(_nt => _nt.ListOrder).ToList();
        }

        public List<MenuEHAJobType> GetJobTypeList()
        {
            return unitOfWork.context<EasyLinkEntities>().MenuEHAJobType.Where(_nt => _nt.Status == 1).OrderBy(_nt => _nt.ListOrder).ToList();
        }

        public MenuEHAJobViewStatus GetJobViewStatusByID(int ID)
        {
            return Context<EasyLinkEntities>().MenuEHAJobViewStatus.Where(jvs => jvs.ID == ID).FirstOrDefault();
        }

        public List<EasyLinkKVP<string, string>> GetJobViewStatusList()
        {
            return Context<EasyLinkEntities>().MenuEHAJobViewStatus
                .Where(jvs => (bool?)jvs.Status == true && jvs.WorkFlowStep == (bool?)true)
                .OrderBy(jvs => jvs.ListOrder)
                .Select(x => new EasyLinkKVP<string, string>() { Key = x.ID.ToString(), Value = x.Description })
                .ToList();
        }

        #region DataAccess For JobClient
        protected internal int GetJobClientCompanyID(int jobID)
        {
            int? result = GetQueryByID(jobID).Select(j => j.ClientCompanyID).FirstOrDefault();
            if (result.HasValue)
                return result.Value;
            else
                return 0;
        }

        #endregion

        public List<EHARelatedJobs> GetRelatedJobs(int jobID)
        {
            return Context<EasyLinkEntities>().EHARelatedJobs.Where(rj => rj.ParentJobID == jobID).ToList();
        }

        /// <summary>
        /// Get all Completed Jobs that have 0 value
        /// </summary>
        /// <returns></returns>
        public IQueryable<EHAJobView> GetZeroValueCompletedJobQuery()
        {
            return GetQuery().Where(j => j.EasyBuildID.HasValue && j.Status.HasValue && j.Status.Value == 2 && j.ClientCompanyID.HasValue && (!j.JobAmount.HasValue || j.JobAmount.Value == 0) && (!j.VendorPrice.HasValue || j.VendorPrice.Value == 0));
        }

        protected internal IQueryable<EHAJobView> GetQueryForMasterExport(Enums.JobWorkType? workType, List<int> clients, List<int> vendors, DateTime startDate, DateTime endDate)
        {
            var endDateNew = new DateTime(endDate.Year, endDate.Month, endDate.Day).AddDays(1);
            var query = GetQuery()
                .Where(j => j.JRCVD_DateTime.HasValue && j.JRCVD_DateTime.Value > startDate && j.JRCVD_DateTime.Value < endDateNew);

            if (workType.HasValue)
            {
                query = query.Where(j => j.WorkTypeID.HasValue && j.WorkTypeID.Value == (int)workType.Value);
            }

            if (clients != null && clients.Count > 0)
            {
                query = query.Where(j => j.ClientCompanyID.HasValue && clients.Contains(j.ClientCompanyID.Value));
            }

            if (vendors != null && vendors.Count > 0)
            {
                query = query.Where(j => j.VendorID.HasValue && vendors.Contains(j.VendorID.Value));
            }

            return query;
        }

        protected internal IQueryable<EHAJobView> GetQueryEmergencyLostReportSource(DateTime startDate, DateTime endDate, int? clientID, int? groupID)
        {
            var query = GetQuery()
                .Where(j => j.JRCVD_DateTime.HasValue && j.WorkTypeID.HasValue && j.WorkTypeID.Value == 1);

            query = query.Where(j => j.JRCVD_DateTime.Value >= startDate && j.JRCVD_DateTime.Value < endDate);
            query = query.Where(j => (j.Status.HasValue && ((j.Status.Value == 2 ||
                                                              j.Status.Value == 3 ||
                                                              j.Status.Value == 13) &&
                                                             Microsoft.VisualBasic.CompilerServices.Operators.CompareString(j.JC_Code, "CANCEL", false) == 0)) ||
                                     j.Status.Value == 4);

            if (clientID.HasValue)
            {
                query = query.Where(j => j.ClientCompanyID.HasValue && j.ClientCompanyID.Value == clientID.Value);
            }

            if (groupID.HasValue)
            {
                JobTypeRepository JTRepo = new JobTypeRepository(unitOfWork);
                List<int> jobTypeList = JTRepo.GetQueryForCompanyJALVIREN().Where(jt => jt.JobTypeGroupID.HasValue && jt.JobTypeGroupID.Value == groupID.Value).Select(jt => jt.ID).ToList();
                query = query.Where(j => j.JobTypeID.HasValue && jobTypeList.Contains(j.JobTypeID.Value));
            }

            return query;
        }

        protected internal IQueryable<EHAJobView> GetQueryScheduledLostReportSource(DateTime startDate, DateTime endDate, int? clientID, int? groupID)
        {
            var query = GetQuery()
                .Where(j => j.JRCVD_DateTime.HasValue && j.WorkTypeID.HasValue && j.WorkTypeID.Value == 2);

            query = query.Where(j => j.JRCVD_DateTime.Value >= startDate && j.JRCVD_DateTime.Value < endDate);
            query = query.Where(j => j.Status.HasValue && j.Status.Value == 4 && j.EHAJobViewScheduled.Any());

            if (clientID.HasValue)
            {
                query = query.Where(j => j.ClientCompanyID.HasValue && j.ClientCompanyID.Value == clientID.Value);
            }

            if (groupID.HasValue)
            {
                JobTypeRepository JTRepo = new JobTypeRepository(unitOfWork);
                List<int> jobTypeList = JTRepo.GetQueryForCompanyJALVIREN().Where(jt => jt.JobTypeGroupID.HasValue && jt.JobTypeGroupID.Value == groupID.Value).Select(jt => jt.ID).ToList();
                query = query.Where(j => j.JobTypeID.HasValue && jobTypeList.Contains(j.JobTypeID.Value));
            }

            return query;
        }

        protected internal IQueryable<EHAJobView> GetQueryJobsByUserIDAfterDate(int technicianID, DateTime thresholdDate)
        {
            var query = GetQuery().Where(j =>
                j.Status.HasValue &&
                j.UserID.HasValue &&
                j.UserID.Value == technicianID &&
                (
                    (j.AR_DateTime.HasValue && j.AR_DateTime.Value >= thresholdDate) ||
                    (!j.AR_DateTime.HasValue && j.Status.Value == 1)
                )
            );
            return query;
        }

        protected internal IQueryable<EHAJobView> GetQueryByExternalID(string externalJobID, int clientCompanyID)
        {
            var query = GetQuery().Where(j =>
                    j.ExternalID != null &&
                    j.ClientCompanyID.HasValue &&
                    j.ExternalID.Equals(externalJobID, StringComparison.CurrentCultureIgnoreCase) &&
                    j.ClientCompanyID == clientCompanyID
                );
            return query;
        }

        protected internal EHAJobView AttachEntity(EHAJobView job)
        {
            if (Context<EasyLinkEntities>().Entry<EHAJobView>(job).State == System.Data.Entity.EntityState.Detached)
                Context<EasyLinkEntities>().EHAJobView.Attach(job);
            return job;
        }

        /// <summary>
        /// A client's jobs for the member search grid: those matching the search text (job number, member number or
        /// address, spaces removed) when searching, otherwise those of the member
        /// </summary>
        public IQueryable<DTO.Job.JobMemberSearchGridDTO.JobMemberSearchItemDTO> GetQueryMemberSearch(int clientCompanyID, bool searching, string searchQry, string clientMemberNumber)
        {
            var jobs = GetQuery().Where(j => j.ClientCompanyID == clientCompanyID);
            if (searching)
                jobs = jobs.Where(j => j.Job_No.Contains(searchQry) || j.Member_No.Contains(searchQry) || j.Address.Replace(" ", "").Contains(searchQry));
            else
                jobs = jobs.Where(j => j.Member_No == clientMemberNumber);

            return from j in jobs
                   join s in Context<EasyLinkEntities>().MenuEHAJobViewStatus on j.Status equals (int?)s.ID into statuses
                   from s in statuses.DefaultIfEmpty()
                   select new DTO.Job.JobMemberSearchGridDTO.JobMemberSearchItemDTO
                   {
                       JobID = j.ID,
                       JobNo = j.Job_No,
                       Address = j.Address + " " + j.Suburb,
                       Status = s.Description
                   };
        }

        /// <summary>
        /// Scheduled jobs with their appointment and time slot, for the infield app: optionally limited to an
        /// appointment day, a vendor, a technician and a job, and to jobs not completed yet
        /// </summary>
        public IQueryable<DTO.Job.JobInfieldDTO> GetJobsScheduled(DateTime? appointmentDate, int? vendorID, int? userID, int? jobID, bool openOnly)
        {
            DateTime? day = appointmentDate.HasValue ? appointmentDate.Value.Date : (DateTime?)null;
            DateTime? nextDay = day.HasValue ? day.Value.AddDays(1) : (DateTime?)null;

            return from j in GetQuery()
                   from s in j.EHAJobViewScheduled
                   join t in Context<EasyLinkEntities>().EHATimeslot on s.AppointmentTimeslotID equals (int?)t.ID into slots
                   from t in slots.DefaultIfEmpty()
                   where s.AppointmentDate != null
                       && (vendorID == null || j.VendorID == vendorID)
                       && (userID == null || j.UserID == userID)
                       && (jobID == null || j.ID == jobID)
                       && (day == null || (s.AppointmentDate >= day && s.AppointmentDate < nextDay))
                       && (!openOnly || j.JC_DateTime == null)
                   select new DTO.Job.JobInfieldDTO
                   {
                       JobID = j.ID,
                       Job_No = j.Job_No,
                       EasyBuildJobID = j.EasyBuildID,
                       JobTypeID = j.JobTypeID,
                       JobTypeName = j.JobType,
                       ClientCompanyID = j.ClientCompanyID,
                       Address = j.Address,
                       SuburbName = j.Suburb,
                       Postcode = j.PostCode,
                       CallerName = j.CallerName,
                       SiteContactName = j.SiteContactName,
                       SiteContactPhone = j.SiteContactPhone,
                       SiteContactMobile = j.SiteContactMobile,
                       SiteContactEmail = j.SiteContactEmail,
                       AssignedTechnicianID = j.UserID,
                       ETA = j.ETA,
                       JobAmount = j.JobAmount,
                       AppointmentDate = s.AppointmentDate,
                       StartTicks = (long?)t.StartTime,
                       EndTicks = (long?)t.EndTime,
                       JobWorkType = j.WorkTypeID,
                       SOW = s.ScopeOfWork,
                       Inclusions = s.Inclusions,
                       Exclusions = s.Exclusions,
                       GSTRate = s.GSTRate,
                       TimezoneInfoID = j.TimezoneInfoID,
                       InfieldWorkType = Enums.Infield.WorkType.ManualScheduled
                   };
        }
    }
}
