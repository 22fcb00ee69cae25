using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobBusiness
{
    public class FeedbackUoW
    {

        private int mJobID;
        private int mUserID;
        private string mUserName;
        private bool mFeedbackAdded;
        private bool mStatusAdded;
        private bool mEscalateAdded;
        private int mFeedbackID;
        private int mVendorID;
        private int mTradesmanID;

        private List<string> mNotes;

        private string mDesc;
        private string mRef;

        private int mCategoryID;
        private string mCatDesc;

        private int mTypeID;
        private string mTypeDesc;

        private int mSeverityID;
        private string mSevDesc;

        private EasyLinkGlobals.Enums.JobFeedbackStatus mStatusID;
        private bool mEscalated;


        public int FeedbackID
        {
            get { return mFeedbackID; }
        }


        public int VendorID
        {
            get { return mVendorID; }
        }

        public int TradesmanID
        {
            get { return mTradesmanID; }
        }

        public FeedbackUoW(int jobID, int userID, string userName)
        {
            mJobID = jobID;
            mUserID = userID;
            mUserName = userName;
            mFeedbackAdded = false;
            mEscalateAdded = false;
            mStatusAdded = false;
            mNotes = new List<string>();
            mTradesmanID = 0;
            mVendorID = 0;
        }


        public void AddFeedback(int feedBackID, string desc, string reference, int categoryID, string categoryDesc,
            int TypeID, string typeDesc, int severityID, string severityDesc)
        {

            mFeedbackAdded = true;

            mFeedbackID = feedBackID;

            mDesc = desc;
            mRef = reference;

            mCategoryID = categoryID;
            mCatDesc = categoryDesc;

            mSeverityID = severityID;
            mSevDesc = severityDesc;

            mTypeID = TypeID;
            mTypeDesc = typeDesc;

        }

        public void AddStatusChange(int feedbackID, EasyLinkGlobals.Enums.JobFeedbackStatus statusID)
        {

            mStatusAdded = true;

            mStatusID = statusID;

            mFeedbackID = feedbackID;

        }


        public void AddEscalation(int feedbackID, bool escalated, string reference)
        {
            mEscalateAdded = true;

            mEscalated = escalated;

            mFeedbackID = feedbackID;

            mRef = reference;

        }


        public void AddReversionNote(EasyLinkGlobals.Enums.JobFeedbackStatus fromStatus
            , EasyLinkGlobals.Enums.JobFeedbackStatus toStatus)
        {

            mNotes.Add(string.Format("{0} reverted feedback status from {1} to {2}", mUserName, fromStatus.ToString(), toStatus.ToString()));

        }

        public void AddEscalationEmail(string fromAddress, string toAddress, string subject, string body)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();

            s.AppendLine("From: " + fromAddress);
            s.AppendLine("To: " + toAddress);
            s.AppendLine("Subject: " + subject);
            s.AppendLine();
            s.AppendLine("Email Body: " + body);


            mNotes.Add(s.ToString());

        }

        public bool Save()
        {

            bool jobCompleted = false;

            JobData.JobFeedback jf = GetSaveFeedback();

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {

                        if (mFeedbackAdded | mEscalateAdded | mStatusAdded)
                            if (mFeedbackID == 0)
                            {
                                jf.SaveNew(cn, tr);
                                mFeedbackID = jf.ID;
                                JobData.JobFeedbackStatus.Insert(cn, tr,
                                    mUserID, EasyLinkGlobals.Enums.JobFeedbackStatus.Submitted, mFeedbackID);
                            }
                            else
                            {
                                jf.Update(cn, tr);
                            }


                        if (mStatusAdded)
                            JobData.JobFeedbackStatus.Insert(cn, tr,
                                mUserID, mStatusID, mFeedbackID);

                        if (mEscalateAdded && mEscalated)
                            JobData.JobFeedbackStatus.Insert(cn, tr,
                                mUserID, EasyLinkGlobals.Enums.JobFeedbackStatus.Escalated, mFeedbackID);


                        foreach (string s in mNotes)
                        {
                            JobData.JobNotes n = new JobData.JobNotes(mJobID, s, mUserName,
                                EasyLinkGlobals.Enums.JobNoteTypes.JobFeedback, "");
                            n.Save(cn, tr);
                        }

                        tr.Commit();

                    }
                    catch (Exception ex)
                    {
                        tr.Rollback();
                        throw new EasyLinkException("Job Feedback save transaction failure : " + ex.Message, ex);
                    }

                }

                if (mStatusAdded)
                    jobCompleted = SaveStatus(cn);

            }

            return jobCompleted;

        }


        private bool SaveStatus(SqlConnection cn)
        {
            bool jobCompleted = false;
            if (cn.State != System.Data.ConnectionState.Open)
                cn.Open();
            EasyLinkGlobals.Enums.JobStatus jobStatus =
                (EasyLinkGlobals.Enums.JobStatus)Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(
                    JobData.JobDetails.GetJobStatus(mJobID));
            if (jobStatus == EasyLinkGlobals.Enums.JobStatus.OnHold)
            {
                EasyLinkGlobals.Enums.JobStatus completionStatus = JobCompletion.GetCompletionStatus(mJobID);
                if (completionStatus == EasyLinkGlobals.Enums.JobStatus.Complete)
                {
                    using (SqlTransaction tr = cn.BeginTransaction())
                    {
                        try
                        {
                            JobData.JobDetails.Resolve(mJobID, cn, tr);
                            JobData.JobDetails.InsertJobStatusChange(cn, tr, mJobID, completionStatus, mUserID);
                            tr.Commit();
                            jobCompleted = true;
                        }
                        catch (Exception ex)
                        {
                            tr.Rollback();
                            throw new EasyLinkException("Job feedback save job status failure : " + ex.Message, ex);
                        }

                    }

                }
            }

            return jobCompleted;
        }


        private EasyLinkBusiness.JobData.JobFeedback GetSaveFeedback()
        {
            EasyLinkBusiness.JobData.JobFeedback jf = new EasyLinkBusiness.JobData.JobFeedback();
            jf.JobID = mJobID;
            if (mFeedbackID == 0)
            {
                jf.InsertedByID = mUserID;
                jf.CategoryID = mCategoryID;
                jf.StatusID = EasyLinkGlobals.Enums.JobFeedbackStatus.Submitted;
                jf.TypeID = mTypeID;
                jf.SeverityID = mSeverityID;
                jf.Description = mDesc;
                jf.Reference = mRef;
                jf.Escalated = false;
            }
            else
            {
                jf.Load();
                if (mFeedbackAdded)
                {
                    if (jf.CategoryID != mCategoryID)
                    {
                        AddNote("Category", jf.CategoryName, mCatDesc);
                        jf.CategoryID = mCategoryID;
                    }

                    if (jf.SeverityID != mSeverityID)
                    {
                        AddNote("Classification", jf.Severity, mSevDesc);
                        jf.SeverityID = mSeverityID;
                    }


                    if (jf.TypeID != mTypeID)
                    {
                        AddNote("Feedback Type", jf.TypeName, mTypeDesc);
                        jf.TypeID = mTypeID;
                    }

                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(jf.Description, mDesc, false) != 0)
                    {
                        AddNote("Feedback", jf.Description, mDesc);
                        jf.Description = mDesc;
                    }

                }


                if ((mFeedbackAdded | mEscalateAdded))
                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(jf.Reference, mRef, false) != 0)
                    {
                        AddNote("Reference", jf.Reference, mRef);
                        jf.Reference = mRef;
                    }

                if (mEscalateAdded)
                {
                    AddNote("Escalated", jf.Escalated.ToString(), mEscalated.ToString());
                    if (mEscalated)
                        jf.StatusID = EasyLinkGlobals.Enums.JobFeedbackStatus.Escalated;
                    jf.Escalated = mEscalated;
                }

                if (mStatusAdded)
                    if (jf.StatusID != mStatusID)
                        jf.StatusID = mStatusID;
            }

            if (mFeedbackAdded)
            {
                if (JobData.JobFeedback.IsAttachToVendor(jf.CategoryID))
                {
                    JobData.JobVendor jv = new JobData.JobVendor(mJobID);
                    string ret = jv.Load();
                    if (ret.Equals(string.Empty))
                    {
                        jf.VendorID = jv.VendorID;
                        jf.TradesmanID = jv.UserID;
                    }
                    else
                    {
                        throw new EasyLinkException(ret);
                    }
                }
                else
                {
                    jf.VendorID = 0;
                    jf.TradesmanID = 0;
                }

                mVendorID = jf.VendorID;
                mTradesmanID = jf.TradesmanID;

            }

            return jf;

        }

        private void AddNote(string fieldName, string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(oldValue))
                oldValue = "no value";
            if (string.IsNullOrEmpty(newValue))
                newValue = "no value";

            if ((newValue.Length + oldValue.Length) > 480)
                mNotes.Add(string.Format("{0} changed {1}", mUserName, fieldName));
            else if (oldValue.Length > 480)
                mNotes.Add(string.Format("{0} changed {1} from {2}", mUserName, fieldName, oldValue));
            else
                mNotes.Add(string.Format("{0} changed {1} from {2} to {3}.", mUserName, fieldName, oldValue, newValue));

        }

    }
}
