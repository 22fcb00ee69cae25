using System;
using System.Data.SqlClient;
using EasyLinkBusiness.JobData;
using static EasyLinkGlobals.Enums;


namespace EasyLinkBusiness.JobBusiness
{

    /// <summary>
    /// Processes a scheduled job Receive Quote UoW
    /// </summary>
    public class ScheduleJobReceiveQuoteUoW
    {
        #region  Fields 

         
        //Job data
        private readonly int mJobID;
        private readonly int mUserID;
        private readonly string mUsername;
        private string mQuoteText;

        //These flags are used to determine what is to be saved
        private bool mUpdateVendorQuote;
        private bool mUpdateStatus;

        #endregion

        #region  Constructor 

         
        public ScheduleJobReceiveQuoteUoW(int jobID, int userID, string userName)
        {
            this.mJobID = jobID;
            this.mUserID = userID;
            this.mUsername = userName;

            mUpdateStatus = false;
            mUpdateVendorQuote = false;
        }

        #endregion

        #region  API Methods 

         
        /// <summary>
        /// Updates the Quote Text
        /// </summary>
        public void AddQuoteText(string vendorQuote)
        {
            this.mUpdateVendorQuote = true;
            this.mQuoteText = vendorQuote;
        }

        public void AddStatus()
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
                        if (mUpdateVendorQuote)
                        {
                            //Save the vendor quote
                            ScheduledJobDetails job = GetScheduledSaveJob();
                            job.Save(cn, tn);
                        }

                        //Insert job status change
                        if (mUpdateStatus)
                            JobDetails.InsertJobStatusChange(cn, tn, mJobID, JobStatus.AwaitingScope, mUserID);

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

        /// <summary>
        /// Loads the job and sets the vendor quote
        /// </summary>
        private ScheduledJobDetails GetScheduledSaveJob()
        {
            ScheduledJobDetails job = new ScheduledJobDetails(mJobID);
            job.Load();
            job.VendorQuoteText = mQuoteText;
            return job;
        }

        #endregion
    }
}
