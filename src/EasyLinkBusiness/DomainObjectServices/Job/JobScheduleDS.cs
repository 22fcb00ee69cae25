using System.Data.SqlClient;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.JobData;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    /// <summary>
    /// Sets up the scheduled works details of a job
    /// </summary>
    public class JobScheduleDS
    {
        // the scope type of scheduled jobs whose build is delayed (the infield app lists them as delayed)
        private const int DelayedScopeTypeID = 10;

        private int mUserID;

        public JobScheduleDS(int userID)
        {
            mUserID = userID;
        }

        /// <summary>
        /// Marks the job's scheduled details as having a quote attached
        /// </summary>
        public string AddQuoteToJob(int jobID)
        {
            ScheduledJobDetails details = new ScheduledJobDetails(jobID);
            details.Load();
            details.QuoteAttached = true;
            Save(details);
            return "Quote attached to job " + jobID.ToString();
        }

        /// <summary>
        /// Gives the job's scheduled details the delayed scope type, so the job is built later
        /// </summary>
        public DataTransferBaseJSON ConfigureDelayedEHAJob(int jobID)
        {
            DataTransferBaseJSON result = DataTransferBaseJSON.CreateNewTransferBase();
            ScheduledJobDetails details = new ScheduledJobDetails(jobID);
            details.Load();
            details.ScopeTypeID = DelayedScopeTypeID;
            Save(details);
            result.Status = true;
            return result;
        }

        private static void Save(ScheduledJobDetails details)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    details.Save(cn, tr);
                    tr.Commit();
                }
            }
        }
    }
}
