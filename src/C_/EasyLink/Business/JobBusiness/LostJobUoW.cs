using System;
using System.Data.SqlClient;

namespace EasyLinkBusiness.JobBusiness
{
    public class LostJobUoW
    {

        private int mJobID;
        private int mUserID;
        private string mUserName;

        public LostJobUoW(int jobID, int userID, string userName)
        {
            mJobID = jobID;
            mUserID = userID;
            mUserName = userName;
        }


        public bool Save(int lostReasonID, string reasonComment, bool removeCosts = false)
        {

            bool b = false;
            int VendorID = JobData.JobDetails.GetEasyBuildJobID(mJobID);

            string reasonText = GetLostReasonText(lostReasonID);
            JobData.ScheduledJobDetails sj = GetSaveJob(lostReasonID);
            JobData.JobDetails j = GetSaveBaseJob();

            int easyBuildUserID = EasyLinkBusiness.ApplicationServices.PermissionAS.GetEasyBuildUserID(mUserID);

            if (easyBuildUserID == 0)
                easyBuildUserID = 1077;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {

                        JobData.JobDetails.InsertJobStatusChange(cn, tr, mJobID, EasyLinkGlobals.Enums.JobStatus.Lost, mUserID);
                        JobData.JobDetails.UpdateToLost(cn, tr, mJobID, VendorID, lostReasonID, 
                            easyBuildUserID, mUserID, removeCosts);

                        if (sj.ID != 0)
                            sj.Save(cn, tr);

                        j.Save(cn, tr, true);

                        // job destination change might notes this already but we also need the reason an dcomment
                        string noteText = GetNoteText(reasonText, reasonComment);
                        JobData.JobNotes n = new JobData.JobNotes(mJobID, noteText, mUserName,
                            EasyLinkGlobals.Enums.JobNoteTypes.LostJob, "");
                        n.Save(cn, tr);

                        tr.Commit();
                        b = true;

                    }
                    catch (Exception e)
                    {
                        b = false;
                        tr.Rollback();
                        throw;
                    }

                }

            }

            return b;

        }

        private string GetNoteText(string reasonText, string reasonComment)
        {
            string c = string.Empty;

            if (!string.IsNullOrEmpty(reasonComment))
                c = "Comment:";

            return string.Format("{0} moved job to lost. Reason: {1}. {2} {3}",
                 mUserName, reasonText, c, reasonComment);

        }

        private string GetLostReasonText(int lostReasonID)
        {

            EasyLinkBusiness.JobImmutables.LostReason lr = new JobImmutables.LostReason(lostReasonID);
            lr.Load();
            return lr.Name;

        }

        private JobData.ScheduledJobDetails GetSaveJob(int lostReasonID)
        {
            JobData.ScheduledJobDetails sj = new JobData.ScheduledJobDetails(mJobID);
            sj.Load();
            sj.LostReasonID = lostReasonID;
            return sj;
        }

        private JobData.JobDetails GetSaveBaseJob()
        {
            JobData.JobDetails j = new JobData.JobDetails(mJobID);
            string err = j.Load();
            if (!err.Equals(string.Empty))
                throw new EasyLinkGlobals.EasyLinkException(err);

            // GDPR - git rid of caller and site contact details
            if (j.ClientCompanyID == 1373)
                if (j.SourceID == EasyLinkGlobals.Enums.JobCreationSource.Lettermail)
                {
                    j.CallerName = "Redacted";
                    j.SiteContactName = "Redacted";
                }


            return j;
        }

    }
}
