using EasyLinkBusiness.Utilities.ExtensionMethods;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using static EasyLinkGlobals.Enums.Infield;
using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.ApplicationServices;
using EasyLink.Core.ServiceLayer.Services;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.Account;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobInfieldDTOHolder
    {
        public List<DTO.Job.JobInfieldDTO> jobs;
        protected UOWPatternLib.MultiContextUnitOfWork _unitOfWork;
        MarkupService _markupService;

        /// <summary>
        /// Default constructor; yes it will be created!
        /// </summary>
        public JobInfieldDTOHolder()
        {
            this.jobs = new List<JobInfieldDTO>();

            this._Init();
        }
        /// <summary>
        /// constructor; no there won't be a list of the right type instantiated!!!
        /// </summary>
        /// <param name="unitOfWork"></param>
        public JobInfieldDTOHolder(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this._unitOfWork = unitOfWork;

            this._Init();
        }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="in_jobs">list of the right type, this WILL be used!!!!!</param>
        public JobInfieldDTOHolder(List<JobInfieldDTO> in_jobs)
        {
            this.jobs = in_jobs;

            this._Init();
        }

        void _Init()
        {
            _markupService = new MarkupService(DatabaseCore.EasyBuild);
        }

        public void ApplyFormatting()
        {
            AppointmentDateFormatter formatter = new AppointmentDateFormatter();
            foreach (DTO.Job.JobInfieldDTO dto in jobs)
            {
                dto.AppointmentDateObj = formatter.Apply(dto.AppointmentDate, dto.StartTicks, dto.EndTicks);
                if (dto.ClientCompanyID != 2677)
                {
                    dto.ClientCompanyName = "Home Services";
                    dto.Address = stripAddress(dto.Address, dto.SuburbName, dto.Postcode);
                }
            }
        }

        /// <summary>
        /// build a summary list
        /// </summary>
        /// <param name="ehaJobs"></param>
        public void BuildSummary(List<Models.EHAJobView> ehaJobs, WorkType InfieldWorkType = WorkType.Reactive)
        {
            if (jobs == null)
                jobs = new List<DTO.Job.JobInfieldDTO>();

            foreach (Models.EHAJobView ehaJob in ehaJobs)
            {
                var dto = AdjustJobTimeZoneData(ehaJob);

                dto.JobID = ehaJob.ID;
                dto.Job_No = ehaJob.Job_No;
                dto.JobTypeName = ehaJob.JobType;
                dto.ClientCompanyID = ehaJob.ClientCompanyID;
                dto.Address = ehaJob.Address;
                dto.SuburbName = ehaJob.Suburb;
                dto.Postcode = ehaJob.PostCode;
                dto.CallerName = ehaJob.CallerName;
                dto.ETA = ehaJob.ETA;

                if (dto.ClientCompanyID.HasValue)
                    dto.ClientCompanyName = ClientCompanyAS.GetName(dto.ClientCompanyID.Value);
                else
                    dto.ClientCompanyName = string.Empty;

                dto.AssignedTechnicianID = ehaJob.UserID;
                if (ehaJob.UserID.HasValue)
                    dto.AssignedTechnicianName = ApplicationServices.UserAS.GetFullName(ehaJob.UserID.Value);
                else
                    dto.AssignedTechnicianName = string.Empty;

                if (InfieldWorkType == WorkType.ManualScheduled)
                {
                    var scheduledJob = ehaJob.EHAJobViewScheduled.FirstOrDefault();
                    dto.AppointmentDateObj = SetAppointmentDateObject(scheduledJob);
                }

                dto.InfieldWorkType = InfieldWorkType;

                jobs.Add(dto);
            }
        }
        private string stripAddress(string input, string suburb, string postcode)
        {
            string s = input;
            s = s.Replace(suburb.ToProperCase(), "");
            s = s.Replace(postcode, "");
            s = s.Replace(", Australia", "");
            s = s.Replace(", AUSTRALIA", "");
            s = s.Replace("  ", " ");
            s = s.Replace(", QLD", "");
            s = s.Replace(", NSW", "");
            s = s.Replace(", VIC", "");
            s = s.Replace(" ,", ",");
            s = s.TrimEnd(' ');
            return s;
        }

        private DTO.Job.JobInfieldDTO BuildDetailsCommon(Models.EHAJobView ehaJob, Models.MenuEHAJobType jobType, WorkType InfieldWorkType)
        {
            DTO.Job.JobInfieldDTO dto = AdjustJobTimeZoneData(ehaJob);

            dto.JobID = ehaJob.ID;
            dto.Job_No = ehaJob.Job_No;
            dto.EasyBuildJobID = ehaJob.EasyBuildID;
            dto.JobTypeID = ehaJob.JobTypeID;

            dto.ClientCompanyID = ehaJob.ClientCompanyID;
            dto.Address = ehaJob.Address;
            if (InfieldWorkType == WorkType.WebsiteScheduled)
                dto.Address = stripAddress(dto.Address, ehaJob.Suburb, ehaJob.PostCode);
            dto.SuburbName = ehaJob.Suburb;
            dto.Postcode = ehaJob.PostCode;
            dto.CallerName = ehaJob.CallerName;
            dto.SiteContactName = ehaJob.SiteContactName;
            if (string.IsNullOrWhiteSpace(dto.SiteContactName))
                dto.SiteContactName = ehaJob.CallerName;
            dto.SiteContactEmail = ehaJob.SiteContactEmail;
            if (string.IsNullOrWhiteSpace(dto.SiteContactEmail))
                dto.SiteContactEmail = ehaJob.CallerEmail;
            dto.SiteContactMobile = ehaJob.SiteContactMobile;
            if (string.IsNullOrWhiteSpace(dto.SiteContactMobile))
                dto.SiteContactMobile = ehaJob.CallerMobile;
            ////// strip any non-numeric characters
            dto.SiteContactMobile = dto.SiteContactMobile.NumbersOnly();
            dto.SiteContactPhone = ehaJob.SiteContactPhone;
            if (string.IsNullOrWhiteSpace(dto.SiteContactPhone))
                dto.SiteContactPhone = ehaJob.CallerPhone;
            ////// strip any non-numeric characters
            dto.SiteContactPhone = dto.SiteContactPhone.NumbersOnly();

            dto.AssignedTechnicianID = ehaJob.UserID;
            if (ehaJob.UserID.HasValue)
            {
                UserRepository ur = new UserRepository(_unitOfWork);
                var user = ur.getEntityByID((int) ehaJob.UserID);
                if (user != null)
                    dto.AssignedTechnicianName = user.FirstName + " " + user.LastName;
            }

            dto.ETA = ehaJob.ETA;

            if (dto.ClientCompanyID.HasValue)
            {
                var ccRepo = new ClientCompanyRepository(_unitOfWork);
                var cc = new Models.ClientCompany();
                cc = ccRepo.GetByID(dto.ClientCompanyID.Value);
                dto.ClientCompanyName = cc.Name;
                dto.ClientCompanyABN = (string.IsNullOrEmpty(cc.ABN) ? string.Empty : cc.ABN);
            }
            else
            {
                dto.ClientCompanyName = string.Empty;
                dto.ClientCompanyABN = string.Empty;
            }

            dto.JobWorkType = ehaJob.WorkTypeID;

            if (jobType != null)
            {
                dto.JobTypeName = jobType.Code;
                dto.JobTypeGroupID = jobType.JobTypeGroupID;
                dto.IsMaterialSpend = (jobType.MaterialSpend.HasValue && jobType.MaterialSpend.Value != 0);
                if (jobType.JobTypeGroupID.HasValue)
                    dto.JobTypeGroupName = JobTypeAS.GetGroupName((int)jobType.JobTypeGroupID, 29);
            }
            else
            {
                dto.JobTypeName = ehaJob.JobType;
                dto.JobTypeGroupName = string.Empty;
            }

            if (InfieldWorkType == WorkType.ManualScheduled)
            {
                var scheduledJob = ehaJob.EHAJobViewScheduled.FirstOrDefault();
                dto.AppointmentDateObj = SetAppointmentDateObject(scheduledJob);
            }

            dto.InfieldWorkType = InfieldWorkType;

            dto.GSTRate = ehaJob.GSTRate;

            return dto;
        }

        /// <summary>
        /// build the basics of the DTO
        /// </summary>
        /// <param name="ehaJob"></param>
        public void BuildDetails(EasyLinkBusiness.Models.EHAJobView ehaJob, Models.MenuEHAJobType jobType, WorkType infieldWorkType)
        {
            if (jobs == null)
                jobs = new List<DTO.Job.JobInfieldDTO>();

            var dto = BuildDetailsCommon(ehaJob, jobType, infieldWorkType);

            dto.JobWorkType = ehaJob.WorkTypeID;

            jobs.Add(dto);
        }

        public void BuildTradeDetails(EasyLinkBusiness.Models.EHAJobView ehaJob, EasyLinkBusiness.Models.MenuEHAJobType jobType)
        {
            if (jobs == null)
                jobs = new List<DTO.Job.JobInfieldDTO>();

            var dto = BuildDetailsCommon(ehaJob, jobType, WorkType.ManualScheduled);

            var sch = ehaJob.EHAJobViewScheduled.FirstOrDefault();
            dto.AppointmentDateObj = SetAppointmentDateObject(sch);

            dto.JobTypeName = ehaJob.JobType;
            dto.JobTypeGroupName = string.Empty;
            dto.SOW = sch.ScopeOfWork;
            dto.Inclusions = sch.Inclusions;
            dto.Exclusions = sch.Exclusions;

            // Set customer markup and discount  and labour rate

            dto.JobAmount = ehaJob.JobAmount;
            if (ehaJob.JobAmount.HasValue)
            {
                dto.JobAmountToCustomer = ehaJob.JobAmount.Value;
                if (sch.CustomerMarkupRate.HasValue)
                    dto.JobAmountToCustomer *= Convert.ToDouble(1 + sch.CustomerMarkupRate.Value);
                else
                    sch.CustomerMarkupRate = 0;
                if (sch.CustomerDiscountRate.HasValue)
                    dto.JobAmountToCustomer *= Convert.ToDouble(1 - sch.CustomerDiscountRate.Value);
                else
                    sch.CustomerDiscountRate = 0;
                if (sch.GSTRate.HasValue)
                    dto.JobAmountToCustomer *= Convert.ToDouble(1 + sch.GSTRate.Value);

                JobQuoteHeaderRepository repo = new JobQuoteHeaderRepository(this._unitOfWork);
                var x = repo.GetQueryByJobID(ehaJob.ID);
                var infieldVariationCount = x.Where(item => String.Compare(item.Description, "Infield Manual Variation", false) == 0).Count();
                dto.HasVariation = infieldVariationCount > 0 ? true : false;
            }
            dto.CustomerMarkup = sch.CustomerMarkupRate;
            dto.CustomerDiscount = sch.CustomerDiscountRate;

            dto.GSTRate = sch.GSTRate;

            if (dto.JobTypeGroupID.HasValue && ehaJob.ClientCompanyID.HasValue)
                dto.LabourRate = EasyLinkBusiness.ClientData.ClientPricing.GetHourlyRate(ehaJob.ClientCompanyID.Value, dto.JobTypeGroupID.Value, PriceTypes.InfieldManualScheduled);
            else
            {
                throw new Exception("Cannot calculate infield labour rate.");
            }

            if (ehaJob.ClientCompanyID.HasValue)
                dto.PartsMarkupRate = _markupService.GetByClient(dto.ClientCompanyID.Value).Return;
            else
            {
                throw new Exception("Cannot calculate infield labour rate.");
            }
            dto.ClientCompanyName = "Home Services";

            jobs.Add(dto);
        }

        private ScheduledJobAppointmentDTO SetAppointmentDateObject(EasyLinkBusiness.Models.EHAJobViewScheduled scheduledJob)
        {
            int tsID;
            AppointmentDateFormatter f = new AppointmentDateFormatter();
            if (scheduledJob == null)
                throw new Exception("Not a shceduled Job");
            if (scheduledJob.AppointmentTimeslotID.HasValue)
                tsID = scheduledJob.AppointmentTimeslotID.Value;
            else
            {
                throw new Exception("No timeslot ID");
            }

            TimeslotRepository repoTS = new TimeslotRepository(this._unitOfWork);
            var ts = repoTS.getEntityByID(tsID);


            ScheduledJobAppointmentDTO dto =
                f.Apply(scheduledJob.AppointmentDate,
                                                ts.StartTime, ts.EndTime);
            return dto;
        }

        /// <summary>
        /// Adjust timestamps for correct display to user
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        private DTO.Job.JobInfieldDTO AdjustJobTimeZoneData(Models.EHAJobView job)
        {
            var dto = new DTO.Job.JobInfieldDTO();

            dto.JobReceivedTimestamp = job.JRCVD_DateTime;
            dto.JobDispatchedTimestamp = job.DP_DateTime;
            dto.JobEnrouteTimestamp = job.ER_DateTime;
            dto.JobArrivedTimestamp = job.AR_DateTime;
            dto.JobCompletedTimestamp = job.JC_DateTime;
            dto.JobInvestigatedTimestamp = job.IN_DateTime;
            dto.JobAcceptedTimetamp = job.JA_DateTime;

            dto.TimezoneInfoID = job.TimezoneInfoID;
            if (!string.IsNullOrEmpty(job.TimezoneInfoID))
            {
                var tz = System.TimeZoneInfo.FindSystemTimeZoneById(job.TimezoneInfoID);
                if (tz != null)
                {
                    if (job.JRCVD_DateTime.HasValue)
                        dto.JobReceivedTimestamp = System.TimeZoneInfo.ConvertTime(job.JRCVD_DateTime.Value, tz);
                    if (job.DP_DateTime.HasValue)
                        dto.JobDispatchedTimestamp = System.TimeZoneInfo.ConvertTime(job.DP_DateTime.Value, tz);
                    if (job.ER_DateTime.HasValue)
                        dto.JobEnrouteTimestamp = System.TimeZoneInfo.ConvertTime(job.ER_DateTime.Value, tz);
                    if (job.AR_DateTime.HasValue)
                        dto.JobArrivedTimestamp = System.TimeZoneInfo.ConvertTime(job.AR_DateTime.Value, tz);
                    if (job.JC_DateTime.HasValue)
                        dto.JobCompletedTimestamp = System.TimeZoneInfo.ConvertTime(job.JC_DateTime.Value, tz);
                    if (job.IN_DateTime.HasValue)
                        dto.JobInvestigatedTimestamp = System.TimeZoneInfo.ConvertTime(job.IN_DateTime.Value, tz);
                    if (job.JA_DateTime.HasValue)
                        dto.JobAcceptedTimetamp = System.TimeZoneInfo.ConvertTime(job.JA_DateTime.Value, tz);
                }
            }

            return dto;
        }
    }
}
