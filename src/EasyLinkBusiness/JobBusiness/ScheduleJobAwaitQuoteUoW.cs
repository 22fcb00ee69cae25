using System;
using System.Data.SqlClient;
using System.Text;
using EasyLinkBusiness.JobData;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.JobBusiness
{

    /// <summary>
    /// Processes a scheduled job await quote unit of work
    /// </summary>
    public class ScheduleJobAwaitQuoteUoW
    {
        #region  Fields 

         
        //Job data
        private readonly int mJobID;
        private int mJobTypeID;
        private string mJobType;

        //Email data
        private string mEmailText;
        private string mEmailSubject;

        //User data
        private readonly int mUserID;
        private readonly string mUserName;

        //Email data
        private string mVendorEmail;
        private string mFromEmail;

        //These flags are used to determine what is to be saved
        private bool mUpdateJobType;
        private bool mSendEmail;
        private bool mUpdateStatus;

        #endregion

        #region  Constructor 

         
        /// <summary>
        /// Creates the unit of work
        /// </summary>
        public ScheduleJobAwaitQuoteUoW(int jobID, int userID, string userName)
        {
            this.mJobID = jobID;
            this.mUserID = userID;
            this.mUserName = userName;

            mUpdateJobType = false;
            mUpdateStatus = false;
            mSendEmail = false;
        }

        #endregion

        #region  API Methods 

         
        /// <summary>
        /// Updates the job type
        /// </summary>
        public void JobType( int jobtypeID, string jobType)
        {
            this.mUpdateJobType = true;
            this.mJobTypeID = jobtypeID;
            this.mJobType = jobType;
        }

        /// <summary>
        /// Creates an email request based on a job type quote
        /// </summary>
        public void EmailQuoteRequest(string subject, string toAddress, string body, string fromAddress)
        {
            this.mSendEmail = true;
            this.mEmailSubject = subject;
            this.mEmailText = body;
            this.mVendorEmail = toAddress;
            this.mFromEmail = fromAddress;
        }

        /// <summary>
        /// Updates the status to await quote
        /// </summary>
        public void UpdateStatus()
        {
            this.mUpdateStatus = true;
        }

        public bool Save()
        {
            bool ok = false;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();

                using (SqlTransaction tn = cn.BeginTransaction())
                {
                    try
                    {
                        //Classes that encapsulate multiple calls (create job note)
                        if (mUpdateJobType)
                        {
                            //Save the job type
                            JobDetails job = GetSaveJob();
                            job.Save(cn, tn, true);

                            //Create a job note
                            string updateNote = BuildDataChangeNoteText();
                            JobNotes note = new JobNotes(mJobID, updateNote, mUserName, JobNoteTypes.AppointmentStatus);
                            note.Save(cn, tn);
                        }

                        //Create Email note
                        if (mSendEmail)
                        {
                            string note = BuildEmailNoteText();
                            JobNotes jobNote = new JobNotes(mJobID, note, mUserName, JobNoteTypes.ManualInput);
                            jobNote.Save(cn, tn);
                        }
                        
                        //Insert job status change
                        if (mUpdateStatus)
                            JobDetails.InsertJobStatusChange(cn, tn, mJobID, JobStatus.AwaitingQuote, mUserID);

                        tn.Commit();
                        ok = true;
                    }
                    catch (Exception ex)
                    {
                        Exception er = ex;

                        //On error rollback and re-throw the exception
                        ok = false;
                        tn.Rollback();
                        throw er;
                    }
                }
            }
            return ok;
        }

        #endregion

        #region  Private Methods 

         
        /// <summary>
        /// Builds the note text from the email send
        /// </summary>
        private string BuildEmailNoteText()
        {
            StringBuilder bob = new StringBuilder();
            bob.AppendLine("From: " + mFromEmail);
            bob.AppendLine("To: " + mVendorEmail);
            bob.AppendLine("Subject: " + mEmailSubject);

            bob.AppendLine();
            bob.AppendLine("Email Body: " + mEmailText);

            return bob.ToString();
        }

        /// <summary>
        /// Building job note for job type update
        /// </summary>
        private string BuildDataChangeNoteText()
        {
            string noteFormat = "{0} changed {1} from {2} to {3}.";

            return string.Format(noteFormat, mUserName, "job type", "no value", mJobType);
        }

        private JobDetails GetSaveJob()
        {
            JobDetails job = new JobDetails(mJobID);
            string error =  job.Load("GetSaveJob", "C:\\TFS\\EasyLink\\Master Dev Branch\\Release Candidate\\EasyLinkBusiness\\JobBusiness\\ScheduleJobAwaitQuoteUoW.vb", 102);
            if (!error.Equals(String.Empty))
                throw new System.Data.DataException("Could not load job data.");

            job.JobType = mJobType;
            job.JobTypeID = mJobTypeID;
            return job;
        }

        #endregion
    }
}
