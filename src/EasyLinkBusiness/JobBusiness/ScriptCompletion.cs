using System;
using System.Data.SqlClient;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;
using EasyLinkBusiness.DomainObjectServices;
using EasyLinkBusiness.JobData;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DomainObjectServices.Job;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.DTO.JSON;
using static EasyLinkGlobals.Enums;
using static EasyLinkBusiness.AdminData.JobTypeAdmin;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobBusiness
{
    /// <summary>
    /// Class to handle transactions related to job scripting
    /// </summary>
    public class ScriptCompletion
    {
        /// <summary>
        /// Data object that contains hte completion parameters
        /// </summary>
        private readonly UserScriptCompletedEventArgs mCompleteArgs;

        /// <summary>
        /// The user id that completed the script
        /// </summary>
        private readonly int mUserID;

        /// <summary>
        /// The user name of the user that completed the script
        /// </summary>
        private readonly string mUserName;

        /// <summary>
        /// Initialises the class
        /// </summary>
        /// <param name="e">The completion event arguments</param>
        /// <param name="userID">The user id of the caller</param>
        /// <param name="userName">The user name of the caller</param>
        public ScriptCompletion(UserScriptCompletedEventArgs e, int userID, string userName)
        {
            this.mCompleteArgs = e;
            this.mUserID = userID;
            this.mUserName = userName;
        }

        /// <summary>
        /// Updates the job type
        /// </summary>
        /// <param name="eta">The job's ETA</param>
        /// <param name="companyID">The Company ID of the Job</param>
        /// <returns>Has the ETA changed bool</returns>
        public bool UpdateJobType(ref int eta, int companyID)
        {
            eta = 0;
            bool etaChanged = false;

            //Load the job
            JobDetails j = new JobDetails(mCompleteArgs.JobID);
            string e = j.Load("UpdateJobType", "C:\\TFS\\EasyLink\\Master Dev Branch\\Release Candidate\\EasyLinkBusiness\\JobBusiness\\ScriptCompletion.vb", 21);
            if (e.Equals(String.Empty))
            {
                //Test the data type
                if (mCompleteArgs.CompleteActionParameterIsInteger)
                {
                    j.JobTypeID = mCompleteArgs.CompleteActionParameterID;

                        AdminData.JobTypeAdmin.JobType jobType = new AdminData.JobTypeAdmin.JobType(j.JobTypeID, companyID);
                        e = jobType.LoadJobType();
                        if (!e.Equals(String.Empty))
                        {
                            throw new EasyLinkException(e);
                        }
                        else
                        {
                            j.JobType = jobType.Code;
                        }
                       

                    //Calc the job price
                    decimal price = this.getPrice(j);
                    saveJobAmount(j, price);

                    //Create the note
                    JobNotes n = new JobNotes(j.JobID, this.mUserName + " changed job type from unknown to " + j.JobType + " via Triage script", this.mUserName, JobNoteTypes.AppointmentStatus);
                    e = n.SaveNotes();

                    //Determine the ETA
                    e = ETAAS.GetETA(j.SuburbID, j.JobTypeID, ref eta);
                    if (e.Equals(String.Empty))
                    {
                        //Check if updated
                        if (!eta.Equals(0) && !eta.Equals(j.ETA))
                        {
                            etaChanged = true;
                            JobDetails.UpdateETA(j.JobID, eta);
                            JobNotes etaNote = new JobNotes(j.JobID, "ETA set to " + eta + " minutes, user script determined Job Type. Member updated with new ETA", this.mUserName, JobNoteTypes.AutoInput);
                            etaNote.SaveNotes();
                        }
                    }

                    //UPDATE THE JOB
                    e = j.Save(true);
                    if (!e.Equals(String.Empty))
                        throw new EasyLinkException(e);

                    //update callout incident product for triage jobs
                    JobDS jds = new JobDS(mUserID);
                    jds.SetCalloutIncidentProduct(mCompleteArgs.JobID, price);

                }
                else
                {
                    throw new EasyLinkException("Incorrect data type to set Job Type.");
                }
            }
            else
            {
                throw new EasyLinkException(e);
            }

            return etaChanged;
        }

        /// <summary>
        /// Updates the job type only
        /// </summary>
        /// <param name="eta">The job's ETA</param>
        /// <param name="companyID">The Company ID of the Job</param>
        /// <returns>Has the ETA changed bool</returns>
        public bool UpdateJobTypeOnly(ref int eta, int companyID)
        {
            eta = 0;
            bool etaChanged = false;

            //Load the job
            JobDetails j = new JobDetails(mCompleteArgs.JobID);
            string e = j.Load("UpdateJobTypeOnly", "C:\\TFS\\EasyLink\\Master Dev Branch\\Release Candidate\\EasyLinkBusiness\\JobBusiness\\ScriptCompletion.vb", 72);
            if (e.Equals(String.Empty))
            {
                //Test the data type
                if (mCompleteArgs.CompleteActionParameterIsInteger)
                {
                    j.JobTypeID = mCompleteArgs.CompleteActionParameterID;

                        AdminData.JobTypeAdmin.JobType jobType = new AdminData.JobTypeAdmin.JobType(j.JobTypeID, companyID);
                        e = jobType.LoadJobType();
                        if (!e.Equals(String.Empty))
                        {
                            throw new EasyLinkException(e);
                        }
                        else
                        {
                            j.JobType = jobType.Code;
                        }

                    //Create the note
                    JobNotes n = new JobNotes(j.JobID, this.mUserName + " changed job type from unknown to " + j.JobType + " via Triage script", this.mUserName, JobNoteTypes.AppointmentStatus);
                    e = n.SaveNotes();

                    //UPDATE THE JOB
                    e = j.Save(true);
                    if (!e.Equals(String.Empty))
                        throw new EasyLinkException(e);


                }
                else
                {
                    throw new EasyLinkException("Incorrect data type to set Job Type.");
                }
            }
            else
            {
                throw new EasyLinkException(e);
            }

            return etaChanged;
        }

        /// <summary>
        /// Gets the price for the job
        /// </summary>
        /// <param name="j">The job object</param>
        /// <returns>The Price</returns>
        private decimal getPrice(JobDetails j)
        {
            decimal price = 0;
            string e = string.Empty;
            e = PricingAS.GetJobPrice(j.ClientCompanyID, j.JobTypeID, j.JRCVD.Value, ref price, j.StateID);
            if (!e.Equals(string.Empty))
                throw new EasyLinkException(e);

            return price;
        }

        private void saveJobAmount(JobDetails j, decimal price)
        {
            string e = string.Empty;
            JobPricing jp = new JobPricing(this.mCompleteArgs.JobID);
            jp.Load();
            JobPricing jpr = new JobPricing(j.JobID, (double)(price + jp.JobAmount), 0, this.mUserName, (double)jp.JobAmount);
            e = jpr.UpdateJobAmount(true);
            if (!e.Equals(string.Empty))
                throw new EasyLinkException(e);
        }

        /// <summary>
        /// Gets the workflow for the script
        /// </summary>
        /// <returns>The workflow dataobject</returns>
        public Workflow GetWorkflow()
        {
            //Get the basic details
            Workflow w = new Workflow(mCompleteArgs.CompleteActionParameterID);
            w.Load();

            //Determine how to handle based on mode
            if (mCompleteArgs.JobID == 0)
                w.Mode = ScriptMode.JobLess;
            else
            {
                w.Mode = ScriptMode.JobBased;
                w.JobID = mCompleteArgs.JobID;

                //Load the job data
                JobDetails j = new JobDetails(mCompleteArgs.JobID);
                string e = j.Load("GetWorkflow", "C:\\TFS\\EasyLink\\Master Dev Branch\\Release Candidate\\EasyLinkBusiness\\JobBusiness\\ScriptCompletion.vb", 138);
                if (e.Equals(String.Empty))
                {
                    //Get the data
                    w.Creation = j.JRCVD.Value;
                    w.ETA = j.ETA;
                    w.JobNo = j.JobNo;
                    w.JobType = j.JobType;
                    w.MemberContact = j.CallerName + " " + (String.IsNullOrEmpty(j.CallerPhone) ? j.CallerMobile : j.CallerPhone);
                    w.Suburb = j.Suburb;
                }
                else
                {
                    throw new EasyLinkException(e);
                }
            }

            //Finally return the result
            return w;
        }

        /// <summary>
        /// Sets the job to lost.
        /// </summary>
        public void SetJobLost()
        {
            if (mCompleteArgs.CompleteActionParameterIsInteger)
            {
                if (EHAProductConfigurationAS.CheckTriageFeeApplies(mCompleteArgs.ClientCompanyID))
                {
                    JobDS jobDomain = new JobDS(mUserID);
                    jobDomain.CompleteIncidentDroppedOut(mCompleteArgs.JobID, (LostJobReasons)mCompleteArgs.CompleteActionParameterID);

                    //post status to vendor IB if required
                    CommunicationQueueAS.AddJobToCommunicationQueue(mCompleteArgs.ClientCompanyID, mCompleteArgs.JobID, JobEvents.Complete, mUserID);
                }
                else
                {
                    //setlost
                    LostJobUoW UoW = new LostJobUoW(mCompleteArgs.JobID, mUserID, mUserName);
                    UoW.Save(mCompleteArgs.CompleteActionParameterID, "Via script completion.", false);

                    //post status to vendor IB if required
                    CommunicationQueueAS.AddJobToCommunicationQueue(mCompleteArgs.ClientCompanyID, mCompleteArgs.JobID, JobEvents.Cancel, mUserID);
                }
                
            }
            else
            {
                throw new EasyLinkException("Wrong data type to set job to lost");
            }
        }

        public void SetJobClosed(string completionCode)
        {
            if (mCompleteArgs.CompleteActionParameterIsInteger)
            {
                if (EHAProductConfigurationAS.CheckTriageFeeApplies(mCompleteArgs.ClientCompanyID))
                {
                    JobDS jobDomain = new JobDS(mUserID);
                    jobDomain.CompleteIncidentToScheduled(mCompleteArgs.JobID, completionCode);

                    //post status to vendor IB if required
                    CommunicationQueueAS.AddJobToCommunicationQueue(mCompleteArgs.ClientCompanyID, mCompleteArgs.JobID, JobEvents.Complete, mUserID);
                }
                else
                {
                    //setlost
                    LostJobUoW UoW = new LostJobUoW(mCompleteArgs.JobID, mUserID, mUserName);
                    UoW.Save(mCompleteArgs.CompleteActionParameterID, "Via script completion.", false);

                    //post status to vendor IB if required
                    CommunicationQueueAS.AddJobToCommunicationQueue(mCompleteArgs.ClientCompanyID, mCompleteArgs.JobID, JobEvents.Cancel, mUserID);
                }
                
            }
            else
            {
                throw new EasyLinkException("Wrong data type to set job to lost");
            }
        }


        /// <summary>
        /// Creates an emergency job from a direct job
        /// </summary>
        /// <param name="companyID">The company of the job</param>
        public void CreateEmergencyDirectJob(int companyID)
        {
            JobDetails w = EmergencyJob.CreateDirectCopy(mCompleteArgs.JobID, mUserID, mUserName, this.GetJobCreationSource(), companyID, false, JobListControls.EHAJobControl);
            JobDetails.RelateJobs(mCompleteArgs.JobID, w.JobID, JobRelationshipTypes.Related, mUserID);
        }

        /// <summary>
        /// Creates the pre build job from a pre build job
        /// </summary>
        /// <param name="companyID">The company of the job</param>
        public void CreateQuotedDirectJob(int companyID)
        {
            JobDetails w = ScheduledJob.CreateQuotedCopy(mCompleteArgs.JobID, mUserID, mUserName, this.GetJobCreationSource(), companyID);
            JobDetails.RelateJobs(mCompleteArgs.JobID, w.JobID, JobRelationshipTypes.Related, mUserID);
        }

        /// <summary>
        /// Cancels the job and creates the emergency direct job
        /// </summary>
        /// <param name="companyID">The company of the job</param>
        public void CancelJobAndCreateDirectCopy(int companyID)
        {
            SetJobLost();
            JobDetails w = EmergencyJob.CreateDirectCopy(mCompleteArgs.JobID, mUserID, mUserName, GetJobCreationSource(), companyID, false, JobListControls.EHAJobControl);
            JobDetails.RelateJobs(mCompleteArgs.JobID, w.JobID, JobRelationshipTypes.Related, mUserID);
        }
        /// <summary>
        /// Closes an incident and creates the EHA emergency direct job
        /// </summary>
        public void CloseJobAndCreateDirectCopy(int companyID, int clientCompanyID)
        {
            string code = string.Empty; 
            switch (clientCompanyID)
            {
                case 2677:
                    code = "TOSCHEDAANZ";
                    break;
                default:
                    throw new System.NotImplementedException("No Copy EHA job to Scheduled Job Completion Code for this Client");
            }
            this.SetJobClosed(code);
            JobDetails w = EmergencyJob.CreateDirectCopy(mCompleteArgs.JobID, mUserID, mUserName, GetJobCreationSource(), companyID, true, JobListControls.EHAJobControl);
            JobDetails.RelateJobs(mCompleteArgs.JobID, w.JobID, JobRelationshipTypes.Related, mUserID);
        }

        /// <summary>
        /// Closes an incident, creates the EHA emergency job and copies it to an EHA scheduled job
        /// </summary>
        public void CloseJobAndCreateScheduledEHACopy(int companyID, int clientCompanyID)
        {
            string code = string.Empty;
            switch (clientCompanyID)
            {
                case 2677:
                    code = "TOSCHEDAANZ";
                    break;
                default:
                    throw new System.NotImplementedException("No Copy EHA job to Scheduled Job Completion Code for this Client");
            }
            this.SetJobClosed(code);
            JobDetails scheduledJob = EmergencyJob.CreateDirectCopy(mCompleteArgs.JobID, mUserID, mUserName, GetJobCreationSource(), companyID, true, JobListControls.ScheduledJobControl);
            JobDetails.RelateJobs(mCompleteArgs.JobID, scheduledJob.JobID, JobRelationshipTypes.BuildSuccessor, mUserID);

            JobNoteDS jnDS = new JobNoteDS(mUserID);
            var name = UserAS.GetLoginName(mUserID);
            //copy notes from emergency to the scheduled job
            jnDS.CopyNotesToAnotherJob(mCompleteArgs.JobID, scheduledJob.JobID, JobNoteTypes.EmergencyJobNotes, name);

            //configure the direct job as an EHA scheduled job with delayed build
            JobScheduleDS jsDS = new JobScheduleDS(mUserID);
            var quoteMessage = jsDS.AddQuoteToJob(scheduledJob.JobID);
            var delayResult = jsDS.ConfigureDelayedEHAJob(scheduledJob.JobID);
            if (!delayResult.Status)
                throw new System.NotImplementedException("The Delayed EHA copy job could not be configured");
        }

        /// <summary>
        /// Cancels the job and creates the pre-build job
        /// </summary>
        /// <param name="companyID">The company of the job</param>
        public void CancelJobAndCreateQuotedCopy(int companyID)
        {
            SetJobLost();
            JobDetails w = ScheduledJob.CreateQuotedCopy(mCompleteArgs.JobID, mUserID, mUserName, GetJobCreationSource(), companyID);
            JobDetails.RelateJobs(mCompleteArgs.JobID, w.JobID, JobRelationshipTypes.Related, mUserID);
        }

       /// <summary>
       /// Completes a triage or enquire request as resolved on phone
       /// </summary>
        public void CompleteJobResolvedOnPhone()
        {
            var ds = new JobDS(new int?(mUserID), null);
            ds.CompleteIncidentResolvedOnPhone(mCompleteArgs.JobID);
            //post status to vendor IB if required
            CommunicationQueueAS.AddJobToCommunicationQueue(mCompleteArgs.ClientCompanyID, mCompleteArgs.JobID, JobEvents.Complete, mUserID);
        }

        private JobCreationSource GetJobCreationSource()
        {
            if (mCompleteArgs.JobEvent == JobEvents.Triage)
                return EHAProductConfigurationAS.GetTriageSource(mCompleteArgs.ClientCompanyID);
            return JobCreationSource.EHAMultichannel;
        }
    }
}
