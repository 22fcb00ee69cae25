using EasyLinkBusiness.JobData;
using static EasyLinkGlobals.Enums;
using EasyLinkGlobals;


namespace EasyLinkBusiness.JobBusiness
{
    public class JobCompletion
    {
        /// <summary>
        /// Gets the status of a job upon being closed to complete
        /// This should NOT use UOW as the job WILL be in certain states that will need
        /// to transition to close the job
        /// </summary>
        /// <returns>enum</returns>
        public static JobStatus GetCompletionStatus(int jobID)
        {
            var completionStatus = JobStatus.Complete;
            var j = new JobDetails(jobID);
            var err = j.Load();
            if (!err.Equals(string.Empty))
                throw new EasyLinkException(err);
            if (j.ClientCompanyID == 1373)
            {
                // all jobs for this client need to be on hold on completion
                if (j.StatusID != JobStatus.OnHold)
                    completionStatus = JobStatus.OnHold;
            }
            else
            {
                // job is on hold when you blocked the job
                if (j.JobToBeHeld)
                    if (j.StatusID != JobStatus.OnHold)
                        completionStatus = JobStatus.OnHold;
            }

            return completionStatus;
        }
    }
}
