using EasyLinkBusiness.JobData;
using EasyLinkBusiness.ApplicationServices;
using System;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.JobBusiness
{

    /// <summary>
    /// Processes a scheduled job unit of work
    /// </summary>
    public class ScheduledJobScheduleUoW
    {
        #region  Fields 

         
        //Job Data
        private readonly int mJobID;
        private readonly int mUserID;
        private readonly string mUserName;
        private readonly bool mOverrideQuoteHeaderIntegration;

        //Email data
        private string mEmailSubject;
        private string mEmailBody;
        private string mEmailTo;
        private string mEmailFrom;
        private string mEmailAttachment;

        //Appointment data
        private DateTime mAppointmentDate;
        private int mAppointmentTimeslotID;
        private DateTime mOldAppointmentDate;
        private int mOldAppointmentTimeslotID;
        private bool mChangingAppointment;

        //Payment Type data
        private int mPaymentTypeID;

        //Quote approval 
        private int mQuoteHeaderID;

        //Attached scope
        private MemoryStream mScopeStream;
        private string mScopeFilename;

        //These flags are used to determine what is to be saved
        private bool mAddEmail;
        private bool mAddAppointment;
        private bool mAddPaymentType;
        private bool mAddStatus;
        private bool mAddApproveQuote;
        private bool mAddScope;

        #endregion

        #region  Constructor 

         
        public ScheduledJobScheduleUoW(int jobID, int userID, string username, bool overrideQuoteHeaderIntegration = false)
        {
            this.mJobID = jobID;
            this.mUserID = userID;
            this.mUserName = username;
            this.mOverrideQuoteHeaderIntegration = overrideQuoteHeaderIntegration;

            mAddEmail = false;
            mAddAppointment = false;
            mAddPaymentType = false;
            mAddStatus = false;
            mAddApproveQuote = false;
            mAddScope = false;
            mChangingAppointment = false;
        }

        #endregion

        #region  Public Database Methods 

         
        public void AddEmail(string emailBody, string emailSubject, string emailTo, string emailFrom, string emailAttachmentName)
        {
            this.mAddEmail = true;
            this.mEmailBody = emailBody;
            this.mEmailSubject = emailSubject;
            this.mEmailTo = emailTo;
            this.mEmailFrom = emailFrom;
            this.mEmailAttachment = emailAttachmentName;
        }

        public void AddAppointment(DateTime appointmentDate, int appointmentTimeslotID)
        {
            this.mAddAppointment = true;
            this.mAppointmentDate = appointmentDate;
            this.mAppointmentTimeslotID = appointmentTimeslotID;

        }

        public void AddPaymentType(int paymentTypeID)
        {
            this.mAddPaymentType = true;
            this.mPaymentTypeID = paymentTypeID;
        }

        public void AddStatus()
        {
            this.mAddStatus = true;
        }

        /// <summary>
        /// Approved a quote in the system for the given quote header
        /// </summary>
        public void AddQuoteApproval(int quoteHeaderID)
        {
            this.mAddApproveQuote = true;
            this.mQuoteHeaderID = quoteHeaderID;
        }

        /// <summary>
        /// Associates a pre-build scope
        /// </summary>
        public void AddScope(MemoryStream ms, string filename)
        {
            this.mAddScope = true;
            mScopeStream = ms;
            mScopeFilename = filename;
        }

        public bool Save()
        {
            bool ok = true;

            //Pre-build has the quote so already been integrated so we dont need to do this via the application
            if (!mOverrideQuoteHeaderIntegration)
            {
                if (this.mAddApproveQuote)
                    ok = JobQuote.QuoteHeader.IntegrateQuoteInToJobPrices(mJobID, mQuoteHeaderID, mUserName, mUserID, QuoteIntegrationMode.OverwriteExistingEntries, false);
            }

            if (ok || mOverrideQuoteHeaderIntegration)
            {
                int easyBuildJobID = JobDetails.GetEasyBuildJobID(mJobID);
                int ebuserID = PermissionAS.GetEasyBuildUserID(mUserID);

                //We shall assume the first user if its 0
                if (ebuserID == 0)
                    ebuserID = 1077;

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    cn.Open();

                    using (SqlTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            if (this.mAddApproveQuote)
                                JobQuote.QuoteHeader.UpdateQuoteAccepted(cn, tn, mQuoteHeaderID, true);

                            if (this.mAddPaymentType || this.mAddAppointment)
                            {
                                //Save the appointment data
                                ScheduledJobDetails job = GetSaveJob();
                                job.Save(cn, tn);

                                //Only need to create the note if changing the date
                                if (mAddAppointment && mChangingAppointment)
                                {
                                    string note = GetAppointmentChangeNoteText(job);
                                    JobNotes jobNote = new JobNotes(mJobID, note, mUserName, JobNoteTypes.AppointmentStatus);
                                    jobNote.Save(cn, tn);
                                }
                            }

                            //Create Email note
                            if (mAddEmail)
                            {
                                string note = GetEmailNoteText();
                                JobNotes jobNote = new JobNotes(mJobID, note, mUserName, JobNoteTypes.ManualInput);
                                jobNote.Save(cn, tn);
                            }

                            //Set the status to booked
                            if (mAddStatus)
                            {
                                JobDetails.InsertJobStatusChange(cn, tn, mJobID, JobStatus.Booked, mUserID);
                                JobDetails.UpdateEasyBuildJobStatus(cn, tn, easyBuildJobID, 6, ebuserID);
                            }

                            //Create scope doc record
                            if (mAddScope)
                            {
                                mScopeStream.Position = 0;
                                JobDocs doc = new JobDocs(mJobID, mUserID, 4);
                                doc.SaveDoc(cn, tn, mScopeFilename, (int)mScopeStream.Length, mScopeStream);
                            }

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
            }
            return ok;
        }

        private string GetEmailNoteText()
        {
            StringBuilder bob = new StringBuilder();
            bob.AppendLine("From: " + mEmailFrom);
            bob.AppendLine("To: " + mEmailTo);
            bob.AppendLine("Subject: " + mEmailSubject);

            if (!string.IsNullOrEmpty(mEmailAttachment))
                bob.AppendLine("Attachment: " + mEmailAttachment);

            bob.AppendLine();
            bob.AppendLine("Email Body: " + mEmailBody);

            return bob.ToString();
        }

        private ScheduledJobDetails GetSaveJob()
        {
            ScheduledJobDetails job = new ScheduledJobDetails(mJobID);
            job.Load();

            //Only save new appointmentdate if it has changed.
            if (mAddAppointment)
            {
                //Check if the notes needs to be created
                if (job.AppointmentDate.HasValue && job.AppointmentDateID.HasValue)
                {
                    if (DateTime.Compare(job.AppointmentDate.Value, mAppointmentDate) == 0 && job.AppointmentDateID.Value == mAppointmentTimeslotID)
                        mChangingAppointment = false;
                    else
                    {
                        mOldAppointmentDate = job.AppointmentDate.Value;
                        mOldAppointmentTimeslotID = job.AppointmentDateID.Value;
                        mChangingAppointment = true;
                    }
                }
                else
                {
                    this.mChangingAppointment = false;
                }

                job.AppointmentDate = mAppointmentDate;
                job.AppointmentDateID = mAppointmentTimeslotID;
            }
            if (mAddPaymentType)
                job.PaymentTypeID = mPaymentTypeID;

            if (mAddScope)
                job.ScopeAttached = true;

            return job;
        }

        private string GetAppointmentChangeNoteText(ScheduledJobDetails job)
        {
            string noteFormat = "{0} changed {1} from {2} to {3}.";

            AdminData.TimeSlot oldTs = new AdminData.TimeSlot(mOldAppointmentTimeslotID);
            oldTs.Load();

            AdminData.TimeSlot newTs = new AdminData.TimeSlot(job.AppointmentDateID.Value);
            newTs.Load();

            string olddate = mOldAppointmentDate.ToString("dddd d MMMM yyyy") + " " + oldTs.GetFormattedTimeslot();
            string newdate = job.AppointmentDate.Value.ToString("dddd d MMMM yyyy") + " " + newTs.GetFormattedTimeslot();

            return string.Format(noteFormat, mUserName, "Appointment", olddate, newdate);
        }

        #endregion
    }
}
