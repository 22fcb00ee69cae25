using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EasyLinkBusiness.Models;
using System.Linq.Expressions;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.DomainObjectServices.Admin;
using EasyLinkBusiness.DTO.Job;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    /// <summary>
    /// Base class for the job domain service, holding the shared job methods
    /// </summary>
    public class JobDSBase
    {
        #region Private Vars

        private int? _UserID;
        private int? _SessionID;

        protected int LoggedInUserID
        {
            get
            {
                if (!_UserID.HasValue)
                    throw new EasyLinkException("User ID not set when it was needed in DS");

                return _UserID.Value;
            }
        }

        protected int? RawUserID
        {
            get { return this._UserID; }
        }

        protected int? LoggedInSessionID { get { return _SessionID; } }

        #endregion

        #region Constructors & Overloads

        /// <summary>
        /// constructor taking the logged in user and session
        /// </summary>
        public JobDSBase(int? userID, int? sessionID)
        {
            this._UserID = userID;

            // set session ID even if null so we know we've intentionally done this
            _SessionID = sessionID;
        }

        #endregion

        public decimal? GetJobVendorPriceBase(int jobID)
        {
            decimal? result;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jr = new JobRepository(uow);

                result = jr.GetQueryByID(jobID).Select(j => j.VendorPrice).FirstOrDefault();
            }

            return result;
        }

        /// <summary>
        /// Returns whether the scheduled job has both an appointment date and timeslot
        /// </summary>
        public bool DoesAppointmentFullyExistBase(int jobID)
        {
            bool result;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ScheduledJobRepository sjRepo = new ScheduledJobRepository(uow);

                result = sjRepo.GetQueryByJobID(jobID)
                               .Where(sj => sj.AppointmentTimeslotID.HasValue && sj.AppointmentDate.HasValue)
                               .Any();
            }

            return result;
        }

        public BasicJobDataDTO GetBasicJobData(int jobID)
        {
            BasicJobDataDTO result;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jr = new JobRepository(uow);

                result = jr.GetQueryByID(jobID)
                           .Select(j => new BasicJobDataDTO
                           {
                               JobID = j.ID,
                               Job_No = j.Job_No,
                               CallerName = j.CallerName,
                               JobAddress = j.Address,
                               JobAddressPostcode = j.PostCode,
                               JobAddressSuburb = j.Suburb,
                               WorkTypeId = j.WorkTypeID,
                               ClientCompanyID = j.ClientCompanyID
                           })
                           .FirstOrDefault();
            }

            return result;
        }

        protected Models.EHAJobView GetJobBase(int jobID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository repo = new JobRepository(uow);

                var job = repo.getEntityByID(jobID);
                if (job == null)
                    throw new NullReferenceException("Could not find job for ID: " + jobID.ToString());

                return job;
            }
        }

        protected Models.EHAJobTracking CreateJobTrackingBase(UnitOfWorkMC uow, int jobID, int? vendorID, int? jobTypeID,
                                                              int? suburbID, EasyLinkGlobals.Enums.JobTrackingType trackingType)
        {
            JobTrackingRepository repo = new JobTrackingRepository(uow);

            if (jobTypeID.HasValue && suburbID.HasValue && _UserID.HasValue)
                return repo.Add(jobID, suburbID.Value, jobTypeID.Value, vendorID, trackingType, _UserID.Value);
            else
            {
                return null;
            }
        }

        protected Models.EHAJobTracking CreateJobTrackingBase(int jobID, EasyLinkGlobals.Enums.JobTrackingType trackingType)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jr = new JobRepository(uow);
                var job = jr.GetQueryByID(jobID).Select(j => new { j.VendorID, j.SuburbID, j.JobTypeID }).FirstOrDefault();
                if (job != null)
                {
                    var result = CreateJobTrackingBase(uow, jobID, job.VendorID, job.JobTypeID, job.SuburbID, trackingType);
                    uow.SaveAllChanges();

                    return result;
                }
            }

            return null;
        }

        protected EasyLinkGlobals.Enums.JobStatus GetJobStatusBase(int jobID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jr = new JobRepository(uow);

                var statusText = jr.GetQueryByID(jobID)
                                   .Where(j => j.Status.HasValue)
                                   .Select(j => j.Status.Value)
                                   .FirstOrDefault();

                return (JobStatus)statusText;
            }
        }

        protected EHAJobViewNote CreateJobNoteBase(UnitOfWorkMC uow, int jobID, string noteText, EasyLinkGlobals.Enums.JobNoteTypes noteType, string userName = "")
        {
            JobNoteES noteES = new EntityServices.Job.JobNoteES(uow);

            // use logged in userName if no name supplied
            if (string.IsNullOrWhiteSpace(userName))
                userName = UserAS.GetLoginName(LoggedInUserID);

            return noteES.CreateNewNote(jobID, noteText, userName, noteType);
        }

        /// <summary>
        /// Returns the job ID is found, or NULL if no job can be found by the searched for parameters
        /// </summary>
        protected int? GetJobIDBase(string externalJobID, int clientCompanyID, int? jobID)
        {
            int? result;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jRepo = new JobRepository(uow);

                var id = string.IsNullOrWhiteSpace(externalJobID)
                             ? (jobID.HasValue ? jRepo.GetQueryByID(jobID.Value).Select(j => j.ID).FirstOrDefault() : (int?)null)
                             : jRepo.GetQueryByExternalID(externalJobID, clientCompanyID).Select(j => j.ID).FirstOrDefault();

                result = id == 0 ? (int?)null : id;
            }

            return result;
        }

        /// <summary>
        /// Returns whether or not the job specified matches the client youve passed in
        /// </summary>
        protected bool CheckJobClientBase(int jobID, int clientCompanyID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jRepo = new JobRepository(uow);

                return jRepo.GetQueryByID(jobID).Where(j => j.ClientCompanyID.HasValue && j.ClientCompanyID.Value == clientCompanyID).Any();
            }
        }

        /// <summary>
        /// Gets a string containing the name of the vendor and technician for the job presented - used for quick reference when browsing jobs in the EasyLink forms
        /// </summary>
        protected string GetJobContractorNameBase(int jobID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jRepo = new JobRepository(uow);
                var vendorTech = jRepo.GetQueryByID(jobID).Select(j => new { j.VendorID, TechID = j.UserID }).FirstOrDefault();

                if (vendorTech != null)
                {
                    string format = "Contractor: {0} - Technician: {1}";
                    string contractor = string.Empty;
                    string tech = string.Empty;

                    // get names
                    if (vendorTech.VendorID.HasValue)
                        contractor = VendorAS.GetName(vendorTech.VendorID.Value);
                    else
                    {
                        contractor = string.Empty;
                        return contractor;
                    }

                    if (vendorTech.TechID != null)
                    {
                        tech = UserAS.GetFullName(vendorTech.TechID.Value);
                    }
                    else
                    {
                        tech = "None allocated";
                    }

                    return string.Format(format, contractor ?? string.Empty, tech ?? string.Empty);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the timeslot description from the timeslotID
        /// </summary>
        protected string GetTimeslotDescBase(int? timeslotID, bool includeWindowText)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                TimeslotRepository tsRepo = new TimeslotRepository(uow);

                if (timeslotID.HasValue)
                {

                    var ts = tsRepo.GetQueryByID(timeslotID.Value).Select(t => new { Start = t.StartTime, Finish = t.EndTime }).FirstOrDefault();

                    string format = "{2}{0} - {1}";

                    var apptStart = TimeSpan.FromTicks(ts.Start);
                    var apptFinish = TimeSpan.FromTicks(ts.Finish);

                    return string.Format(format, apptStart.FormatTimespan("HH:mm"), apptFinish.FormatTimespan("HH:mm"), includeWindowText ? "Appointment window: " : "");
                }

            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the job's appointment info for the scheduled job screen
        /// </summary>
        protected ScheduledJobAppointmentDTO GetJobAppointmentBase(int jobID)
        {
            ScheduledJobAppointmentDTO appt = new ScheduledJobAppointmentDTO();

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ScheduledJobRepository sjRepo = new ScheduledJobRepository(uow);

                var details = sjRepo.GetQueryByJobID(jobID).Select(j => new { ApptDate = j.AppointmentDate, ApptTSID = j.AppointmentTimeslotID }).FirstOrDefault();
                if (details != null)
                {
                    if (details.ApptDate.HasValue)
                    {
                        appt.AppointmentDate = details.ApptDate.Value.ToString("dddd dd MMMM yyyy");
                        appt.AppointmentWindow = GetTimeslotDescBase(details.ApptTSID, false);
                    }
                }
            }

            return appt;
        }

        protected bool IsCertificateRequiredBase(int jobID, List<MenuEHAClientProduct> servicesInPlay)
        {
            return IsCertificateRequiredBase(jobID, servicesInPlay.Where(s => s.CertificatePriceRule.HasValue)
                                                                 .Select(s => s.CertificatePriceRule.Value)
                                                                 .Distinct()
                                                                 .ToList());
        }

        /// <summary>
        /// Returns whether or not a job amount reaches the amount specified in the certificate rule for a service which makes up part of the quote.
        /// Usually used to determine if a certificate is required.
        /// </summary>
        protected bool IsCertificateRequiredBase(int jobID)
        {
            bool rc;

            IEnumerable<decimal> rules = new List<decimal>();

            List<IEnumerable<decimal>> ruleLists;

            // get a unique list of services in play for this job and their certificate price rule, if they have one
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var quoteRepo = new JobQuoteHeaderRepository(uow);

                ruleLists = quoteRepo.GetQueryByJobID(jobID)
                                     .Where(q => q.EHAJobQuoteItem != null &&
                                                 q.EHAJobQuoteItem.Where(i => i.ClientProductID.HasValue &&
                                                                              i.MenuEHAClientProduct.CertificatePriceRule.HasValue &&
                                                                              i.MenuEHAClientProduct.ClientProductTypeID == 2).Any())
                                     .Select(q => q.EHAJobQuoteItem.Where(i => i.MenuEHAClientProduct.CertificatePriceRule.HasValue &&
                                                                               i.MenuEHAClientProduct.ClientProductTypeID == 2)
                                                                    .Select(i => i.MenuEHAClientProduct.CertificatePriceRule.Value))
                                     .ToList();

                // many quotes can exist, union all rules in
                foreach (var ruleList in ruleLists)
                {
                    rules = rules.Union(ruleList);
                }
            }

            // extra overload call, now works with an IList
            rc = IsCertificateRequiredBase(jobID, rules.ToList());

            return rc;
        }

        private bool IsCertificateRequiredBase(int jobID, List<decimal> serviceRules)
        {
            bool rc;

            // get amount
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository jr = new JobRepository(uow);
                var jobAmount = jr.GetQueryByID(jobID).Select(j => j.JobAmount).FirstOrDefault();

                decimal dJobAmount = 0;
                if (jobAmount.HasValue)
                    dJobAmount = (decimal)jobAmount.Value;

                rc = serviceRules.Where(r => r <= dJobAmount).Any();
            }

            return rc;
        }
    }
}
