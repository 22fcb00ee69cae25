using System;
using System.Collections.Generic;
using System.Linq;
using LANTEVIAUtilitiesLibrary;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess;
using System.Data;
using System.Data.Entity;
using EasyLinkBusiness;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DomainObjectServices;
using EasyLinkBusiness.DataAccess.Repository.Job;
using System.Net.Mail;
using EasyLinkBusiness.DTO.Email;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.DTO.Job.SWMS;
using EasyLinkBusiness.DTO.Job.jalmeBex;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    //
    // Method invoking strategies:
    //  - transfer objects
    //      - input transfer objects: null or well-fomed objects
    //      - return transfer objects
    //
    public partial class JobDS : JobDSBase
    {
        /// <summary>
        /// Method is used to directly send email without attachment as notification message
        /// </summary>
        /// <param name="jobId">JobID to send</param>
        /// <param name="mailMsg">Email message items</param>
        /// <param name="runNow">(optional, default FALSE)</param>
        public DataTransferBaseJSON QueueJobEmail(int jobId, MailMessage mailMsg, bool runNow = false)
        {
            DataTransferBaseJSON dataTransfer = new DataTransferBaseJSON();

            EmailMessageDTO emailDto = new EmailMessageDTO();
            emailDto.jobID = jobId;
            emailDto.emailFrom = mailMsg.From?.Address;
            emailDto.emailTo = mailMsg.To.Select(a => a.Address).ToList();
            emailDto.emailSubject = mailMsg.Subject;
            emailDto.emailBody = mailMsg.Body;
            emailDto.isBodyHtml = mailMsg.IsBodyHtml;

            //this will add job DI to queue and also return job DI to get the FIRST queue object
            List<EHAJobCommunicationQueue> listqueueJob = new List<EHAJobCommunicationQueue>();
            listqueueJob = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, JobEvents.Message, LoggedInUserID);

            dataTransfer.Status = listqueueJob.Count > 0;
            if (dataTransfer.Status)
            {
                EHAJobCommunicationQueue queueJob = listqueueJob.First();

                using (var uow = new UnitOfWorkMC())
                {
                    var queueRepo = new JobCommunicationQueueRepository(uow);
                    queueRepo.UpdateDetachedQueueCache(queueJob, emailDto.Serialise());
                    uow.SaveAllChanges();
                }
            }
            return dataTransfer;
        }

        /// <summary>
        /// to insert new SWMS Risk Management Plan
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="dtoSWMS"></param>
        /// <returns></returns>
        public DataTransferBaseJSON QueueJobRiskManagementPlan(int jobId, SWMSJobRiskManagementPlanDTO dtoSWMS)
        {
            DataTransferBaseJSON dataTransfer = new DataTransferBaseJSON();

            //this will add job DI to queue and also return job DI to get the FIRST queue object
            List<EHAJobCommunicationQueue> listqueueJob = new List<EHAJobCommunicationQueue>();
            listqueueJob = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, JobEvents.InsertJRMP, LoggedInUserID);

            dataTransfer.Status = listqueueJob.Count > 0;
            if (dataTransfer.Status)
            {
                EHAJobCommunicationQueue queueJob = listqueueJob.First();

                using (var uow = new UnitOfWorkMC())
                {
                    var queueRepo = new JobCommunicationQueueRepository(uow);
                    queueRepo.UpdateDetachedQueueCache(queueJob, dtoSWMS.Serialise());

                    uow.SaveAllChanges();
                }
            }
            return dataTransfer;
        }

        /// <summary>
        /// to insert new SWMS Risk Management Report
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="dtoSWMS"></param>
        /// <returns></returns>
        public DataTransferBaseJSON QueueJobRiskManagementPlanReport(int jobId, SWMSReportDTO dtoSWMS)
        {
            DataTransferBaseJSON dataTransfer = new DataTransferBaseJSON();

            //this will add job DI to queue and also return job DI to get the FIRST queue object
            List<EHAJobCommunicationQueue> listqueueJob = new List<EHAJobCommunicationQueue>();
            listqueueJob = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, JobEvents.GenerateJRMPReport, LoggedInUserID);

            dataTransfer.Status = listqueueJob.Count > 0;
            if (dataTransfer.Status)
            {
                EHAJobCommunicationQueue queueJob = listqueueJob.First();

                using (var uow = new UnitOfWorkMC())
                {
                    var queueRepo = new JobCommunicationQueueRepository(uow);
                    queueRepo.UpdateDetachedQueueCache(queueJob, dtoSWMS.Serialise());

                    uow.SaveAllChanges();
                }
            }
            return dataTransfer;
        }

        public DataTransferBaseJSON QueueScheduleBookingCommsEmail(int jobId, bool isReschedule)
        {
            DataTransferBaseJSON dataTransfer = new DataTransferBaseJSON();

            // TASK 01: reset the unsent (schedule booking) message
            List<EHAJobCommunicationQueue> listqueueJob = new List<EHAJobCommunicationQueue>();
            EHAJobCommunicationQueue queueJob;
            using (var uow = new UnitOfWorkMC())
            {
                var queueRepo = new JobCommunicationQueueRepository(uow);

                queueJob = queueRepo.GetQuery().Where(x => x.JobID == jobId
                        && x.CommunicationTaskID == (int)EventTasks.SendCompletionEmail
                        && x.IsCompleted == false).FirstOrDefault();
                if (queueJob != null)
                {
                    if (isReschedule)
                    {
                        queueJob.IsCompleted = true;
                        queueJob.Response = "Superseded";

                        uow.SaveAllChanges();

                        queueJob = null;
                    }
                }
            }

            // TASK 02 : Add new record - if needed
            if (queueJob == null)
            {
                //---prepare dynamic email DTO before sending
                SendCompletionDTO dtoCompletionEmail = new SendCompletionDTO();

                //this will just get the number to send since all asuming same
                listqueueJob = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, JobEvents.ScheduleBookingEmail, LoggedInUserID);

                dataTransfer.Status = listqueueJob.Count > 0;
                if (dataTransfer.Status)
                {
                    EHAJobCommunicationQueue queueJobSend = listqueueJob.First();

                    using (var uow = new UnitOfWorkMC())
                    {
                        var queueRepo = new JobCommunicationQueueRepository(uow);
                        var jobRepo = new JobRepository(uow);

                        string jobEmailTo = jobRepo.getEntityByID(jobId).CallerEmail; //to make sure the valu is ALWAYS from main job

                        dtoCompletionEmail.ToEmailAddress = jobEmailTo;

                        //---------------updateing existing record - to use OUTPUT attr to update correctly
                        queueRepo.UpdateDetachedQueueCache(queueJobSend, dtoCompletionEmail.Serialise());

                        uow.SaveAllChanges();
                    }
                }
            }
            else
            {
                dataTransfer.Status = true;
            }

            return dataTransfer;
        }

        public DataTransferBaseJSON QueueScheduleBookingCommsSMS(int jobId, bool isReschedule)
        {
            DataTransferBaseJSON dataTransfer = new DataTransferBaseJSON();

            //--[50-03a][THEN1]check previous is confirm to delete to set new data when change time
            List<EHAJobCommunicationQueue> listqueueJob = new List<EHAJobCommunicationQueue>();
            EHAJobCommunicationQueue queueJobSMS;
            using (var uow = new UnitOfWorkMC())
            {
                var queueRepo = new JobCommunicationQueueRepository(uow);
                queueJobSMS = queueRepo.GetQuery().Where(x => x.JobID == jobId
                        && x.CommunicationTaskID == (int)EventTasks.SendScheduledSMS
                        && x.IsCompleted == false).FirstOrDefault();
                if (queueJobSMS != null) //to keep on old record and update
                {
                    if (isReschedule)
                    {
                        queueJobSMS.IsCompleted = true;
                        queueJobSMS.Response = "Superseded";

                        uow.SaveAllChanges();

                        queueJobSMS = null ;
                    }
                }
            }
            //Avoid creating duplicate ScheduledBooking records for job
            if (queueJobSMS == null)
            {
                //---prepare dynamic SMS DTO before sending
                SendScheduledDTO dtoSendScheduled = new SendScheduledDTO();

                //this will just get the number to send since all asuming same
                listqueueJob = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, JobEvents.ScheduleBookingSMS, LoggedInUserID);

                dataTransfer.Status = listqueueJob.Count > 0;
                if (dataTransfer.Status)
                {
                    EHAJobCommunicationQueue queueJob = listqueueJob.First();

                    using (var uow = new UnitOfWorkMC())
                    {
                        var queueRepo = new JobCommunicationQueueRepository(uow);

                        dtoSendScheduled.SMSEventID = (int)EventOption.ScheduleBookingEmail;

                        //---------------updateing existing record - to use OUTPUT attr to update correctly
                        queueRepo.UpdateDetachedQueueCache(queueJob, dtoSendScheduled.Serialise());

                        uow.SaveAllChanges();

                    }
                }
            }
            else
            {
                dataTransfer.Status = true;
            }

            //this will just get the number to send since all asuming same
            //--[50-03a][THEN2]check switching message to apply for reschedule
            using (var uow = new UnitOfWorkMC())
            {
                var queueRepo = new JobCommunicationQueueRepository(uow);

                queueJobSMS = queueRepo.GetQuery().Where(x => x.JobID == jobId
                        && x.CommunicationTaskID == (int)EventTasks.SendReminderSMS
                        && x.IsCompleted == false).FirstOrDefault();
            }
            if (queueJobSMS == null)
            {
                //---prepare dynamic SMS DTO before sending
                SendReminderDTO dtoSendScheduled = new SendReminderDTO();

                //this will just get the number to send since all asuming same
                listqueueJob = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, JobEvents.ReminderBookingSMS, LoggedInUserID);

                dataTransfer.Status = listqueueJob.Count > 0;
                if (dataTransfer.Status)
                {
                    EHAJobCommunicationQueue queueJob = listqueueJob.First();

                    using (var uow = new UnitOfWorkMC())
                    {
                        var queueRepo = new JobCommunicationQueueRepository(uow);

                        dtoSendScheduled.SMSEventID = (int)EventOption.SendReminderSMS;

                        //---------------updateing existing record - to use OUTPUT attr to update correctly
                        queueRepo.UpdateDetachedQueueCache(queueJob, dtoSendScheduled.Serialise());

                        uow.SaveAllChanges();
                    }

                }
            }
            else
            {
                dataTransfer.Status = true;
            }
            return dataTransfer;
        }

        /// <summary>
        /// Method is used to queue an jalmeBex rating message for the job
        /// </summary>
        /// <param name="jobId">JobID to send</param>
        /// <param name="dtoiCare">jalmeBex rating items</param>
        public DataTransferBaseJSON QueueSendiCareRating(int jobId, jalmeBexRatingDTO dtoiCare)
        {
            DataTransferBaseJSON dataTransfer = new DataTransferBaseJSON();

            //this will add job DI to queue and also return job DI to get the FIRST queue object
            List<EHAJobCommunicationQueue> listqueueJob = new List<EHAJobCommunicationQueue>();
            listqueueJob = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, JobEvents.jalmeBexRating, LoggedInUserID);

            dataTransfer.Status = listqueueJob.Count > 0;
            if (dataTransfer.Status)
            {
                EHAJobCommunicationQueue queueJob = listqueueJob.First();

                using (var uow = new UnitOfWorkMC())
                {
                    var queueRepo = new JobCommunicationQueueRepository(uow);
                    queueRepo.UpdateDetachedQueueCache(queueJob, dtoiCare.Serialise());
                    uow.SaveAllChanges();
                }
            }

            return dataTransfer;
        }

        public JobDS(int? userID, int? sessionID = null)
            : base(userID, sessionID)
        {
        }


        public static string GetDropoutCode(int jobID)
        {
            string dropoutCode;
            using (UnitOfWorkMC UOW = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.Job.JobRepository sr = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(UOW);
                dropoutCode = sr.GetQueryByID(jobID).Include(j => j.MenuEHALostReason).Where(j => j.DropOutCodeID.HasValue).DefaultIfEmpty().Select(j => j.MenuEHALostReason == null ? null : j.MenuEHALostReason.Name).FirstOrDefault();
            }

            return dropoutCode;
        }

        public int? GetJobClientCompanyID(int jobID)
        {
            int? ID;
            using (UnitOfWorkMC UOW = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.Job.JobRepository sr = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(UOW);
                ID = sr.GetQueryByID(jobID).Select(j => j.ClientCompanyID).FirstOrDefault();
            }

            return ID;
        }

        public EasyLinkBusiness.Models.EHAJobView UpdateJobTimezone(int jobID, TimeZoneInfo tmz)
        {
            using (UnitOfWorkMC UOW = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.Job.JobRepository sr = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(UOW);
                var job = sr.getEntityByID(jobID);
                job.TimezoneInfoID = tmz.Id;
                UOW.SaveAllChanges();
                return job;
            }
        }
    }
}
