using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DomainObjectServices.Job;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.ApplicationServices
{
    public class CommunicationQueueAS
    {
        public CommunicationQueueAS()
        {

        }



        /// <summary>
        /// Adds a job to the communication queue.
        /// </summary>
        /// <param name="jobID">The job ID to add to the queue.</param>
        /// <param name="jobEventID">The job event ID, which tells the system what type of action is required for the job.</param>
        /// <param name="clientCompanyID">The client company ID, which is used to work out which templates to use, and which clients are included in the event.</param>
        /// <param name="jobTypeID">The job type ID, which is used to work out which templates to use, and which clients are included in the event.</param>
        /// <param name="userID">The user who is performing the action.</param>
        public static List<EHAJobCommunicationQueue> AddJobToCommunicationQueue(int jobID, AdminData.ScriptWorkflow.JobEvents jobEventID, int clientCompanyID, int? jobTypeID, int userID)
        {
            JobCommunicationQueueDS ds = new JobCommunicationQueueDS(userID, null);

            return ds.AddJobToCommunicationQueue(jobID, jobEventID, clientCompanyID, jobTypeID);
        }

        public static EHAJobCommunicationQueue UpdateMessageQueueArgumentCache(EHAJobCommunicationQueue queueItem, string argumentCacheXML)
        {
            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                JobCommunicationQueueRepository jobCommQRepo = new JobCommunicationQueueRepository(db);
                queueItem = jobCommQRepo.UpdateDetachedQueueCache(queueItem, argumentCacheXML);
                db.SaveAllChanges();
            }
            return queueItem;
        }

        /// <summary>
        /// Adds a job to the communication queue.  This method looks up the information in the database for you.  This overload would be preferred if you do not already have the required information.
        /// </summary>
        /// <param name="jobID">The job ID to add to the queue.</param>
        /// <param name="jobEventID">The job event ID, which tells the system what type of action is required for the job.</param>
        /// <param name="userID">The user who is performing the action.</param>
        public static List<EHAJobCommunicationQueue> AddJobToCommunicationQueue(int jobID, AdminData.ScriptWorkflow.JobEvents jobEventID, int userID)
        {
            int clientCompanyID = 0;
            int? jobTypeID = null;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                JobRepository jobRepo = new JobRepository(db);

                var result = jobRepo
                    .GetQueryByID(jobID)
                    .Select(j => new { j.ClientCompanyID, j.JobTypeID })
                    .FirstOrDefault();

                if (result == null)
                    throw new System.NullReferenceException("Job not found for ID: " + jobID);

                if (result.ClientCompanyID.HasValue)
                    clientCompanyID = result.ClientCompanyID.Value;

                jobTypeID = result.JobTypeID;
            }
            return AddJobToCommunicationQueue(jobID, jobEventID, clientCompanyID, jobTypeID, userID);
        }

        public static List<EHAJobCommunicationQueue> AddJobToCommunicationQueue(int clientCompanyID, int jobID, AdminData.ScriptWorkflow.JobEvents jobEventID, int userID)
        {
            List<EHAJobCommunicationQueue> results;

            int? jobTypeID = null;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                JobRepository jobRepo = new JobRepository(db);

                jobTypeID = jobRepo
                    .GetQueryByID(jobID)
                    .Select(j => j.JobTypeID).FirstOrDefault();
            }
            results = AddJobToCommunicationQueue(jobID, jobEventID, clientCompanyID, jobTypeID, userID);

            return results;
        }

        /// <summary>
        /// Tokenises the SMS template with the job's data.
        /// </summary>
        /// <returns>The tokenised SMS message.</returns>
        public static string TokeniseJobDataForSMS(int jobID, int smsTemplateID)
        {
            SMSTokeniser tokeniser = new SMSTokeniser(jobID, smsTemplateID, null, null);
            return tokeniser.TokeniseMessageForSMS();
        }

        public static EHAJobCommunicationQueue AddManualSMSToJobCommunicationQueue(int userID, int jobID, string phoneNumberTo, string messageFrom, string messageText)
        {
            EHAJobCommunicationQueue result;
            JobCommunicationQueueDS ds = new JobCommunicationQueueDS(userID, null);
            int clientCompanyID = 0;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                JobRepository jobRepo = new JobRepository(db);

                clientCompanyID = jobRepo
                    .GetQueryByID(jobID)
                    .Where(j => j.ClientCompanyID.HasValue)
                    .Select(j => j.ClientCompanyID.Value)
                    .FirstOrDefault();
            }

            result = ds.AddManualSMSToCommunicationQueue(jobID, clientCompanyID, phoneNumberTo, messageFrom, messageText);

            return result;
        }

        protected internal static int? GetSMSTemplateID(int userID, int clientCompanyID, int? jobTypeID, int smsEventID)
        {
            JobCommunicationQueueDS ds = new JobCommunicationQueueDS(userID, null);
            return ds.GetSMSTemplateID(clientCompanyID, jobTypeID, smsEventID);
        }
    }
}
