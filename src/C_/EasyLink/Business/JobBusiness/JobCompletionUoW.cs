using EasyLinkBusiness.JobData;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.UserData;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static EasyLinkGlobals.Enums;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace EasyLinkBusiness.JobBusiness
{
    public class JobCompletionUoW
    {
        private int mJobViewID;
        private string mCompletionCode;
        private string mWorksCompleted;
        private decimal mMaterialSpend;
        private bool mCertificate;
        private int mUserID;
        private string mUserName;
        private bool mScheduledSuccess;
        private DataTable mdtRecommendations;

        //to get completion details to these values are public
        public JobCompletionState SaveStatus;
        public JobCompletionState SaveScheduledStatus;
        public string SaveMessage;

        public JobCompletionUoW(int jobViewID, string CompletionCode, string WorksCompleted, DataTable dtRecommendations
            , decimal MaterialSpend, bool Certificate, int UserID)
        {
            mJobViewID = jobViewID;
            mCompletionCode = CompletionCode;
            mWorksCompleted = WorksCompleted;
            mMaterialSpend = MaterialSpend;
            mCertificate = Certificate;
            mdtRecommendations = dtRecommendations;
            mUserID = UserID;
        }

        public bool Save(JobCompleteUOWSaveMethod MethodNameType)
        {
            switch (MethodNameType)
            {
                case JobCompleteUOWSaveMethod.HoldReasonOnly:
                    return Save("COMPLETIONDATAONLY");
                case JobCompleteUOWSaveMethod.CompleteJob:
                    return Save("COMPLETED");
            }

            return false;
        }

        public bool Save(string MethodName)
        {
            var I = 0;
            bool blnJobCompleteSuccess = false;
            string Err = string.Empty;
            int JobID = JobDetails.GetEasyBuildJobID(mJobViewID);

            AdminUser objUser = new AdminUser(mUserID);
            objUser.LoadUser();
            mUserName = objUser.LoginName;
            if (string.IsNullOrEmpty(mUserName))
                throw new Exception("Invalid User ID of " + Conversions.ToString(mUserID));

            SaveMessage = "";
            try
            {
                JobDetails j = new JobDetails(mJobViewID);
                j.Load();
                var _switchExpr = MethodName;
                switch (_switchExpr)
                {
                    case "COMPLETIONDATAONLY":
                        {
                            StringBuilder Notes = new StringBuilder();

                            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                            {
                                cn.Open();
                                using (SqlTransaction tr = cn.BeginTransaction())
                                {

                                    JobNotes.DeleteNotes(mJobViewID, (int)JobNoteTypes.CompleteWorksNote, cn, tr);
                                    var Note = new JobNotes(mJobViewID, mWorksCompleted, objUser.LoginName, JobNoteTypes.CompleteWorksNote, "");
                                    Note.SaveNotes(cn, tr);

                                    JobNotes.DeleteNotes(mJobViewID, (int)JobNoteTypes.Recommendation, cn, tr);

                                    if (mdtRecommendations is object)
                                    {
                                        var loopTo = mdtRecommendations.Rows.Count - 1;
                                        for (I = 0; I <= loopTo; I++)
                                        {
                                            Notes.AppendLine(mdtRecommendations.Rows[I]["Description"].ToString());
                                            Note = new JobNotes(mJobViewID, mdtRecommendations.Rows[I]["Description"].ToString(), objUser.LoginName, JobNoteTypes.Recommendation, "");
                                            Note.SaveNotes(cn, tr);
                                        }
                                    }

                                    tr.Commit();
                                }
                            }

                            var q = new JobQuote(mJobViewID);
                            Err = q.Load();
                            if (string.IsNullOrEmpty(Err))
                            {
                                if (string.IsNullOrEmpty(q.QuoteDetails))
                                {
                                    if (Notes.Length > 0)
                                    {
                                        q = new JobQuote(mJobViewID, 1, Notes.ToString(), mUserName);
                                        Err = q.Save();
                                    }
                                }
                                else
                                {
                                    q = new JobQuote(mJobViewID, 1, Notes.ToString(), mUserName);
                                    Err = q.Save();
                                }
                            }

                            if (!string.IsNullOrEmpty(Err))
                                throw new Exception(Err);

                            break;
                        }

                    case "COMPLETED":
                        {
                            if (!string.IsNullOrEmpty(j.JobNo))
                            {
                                var dto = new DTO.Job.JobCompleteDataDTO();
                                dto.IsMaterialSpend = false;
                                dto.Certificate = mCertificate;
                                dto.MaterialSpend = mMaterialSpend;
                                dto.JobNo = j.JobNo;
                                dto.JobID = mJobViewID;
                                dto.JcCode = mCompletionCode;
                                if (ClientCompanyAS.IsCompletionCodeMaterialSpend(mCompletionCode, j.ClientCompanyID) && JobTypeAS.IsMaterialSpend(j.JobType, Conversions.ToInteger(JobTypeGroups.Quote)))
                                {
                                    dto.IsMaterialSpend = true;
                                    dto.MaterialSpend = mMaterialSpend;
                                }

                                dto.ClientCompanyID = j.ClientCompanyID;
                                dto.JobTypeGroupID = j.JobTypeGroupID;
                                dto.JobTypeID = j.JobTypeID;
                                var jobDS = new DomainObjectServices.Job.JobDS(mUserID, default(int?));
                                jobDS.CompleteJobHierarchy(dto, mUserName);
                                jobDS.ProcessEHAJobPartsList(dto);
                                var scheduledJobSendDto = jobDS.GetLatestJobSheetIfNotAlreadySent(dto.JobID);
                                if (scheduledJobSendDto is object)
                                    jobDS.SendJobCompletionDocuments(dto.JobID, scheduledJobSendDto.ID);
                                SaveStatus = jobDS.SaveStatus;
                                SaveScheduledStatus = jobDS.SaveScheduledStatus;
                            }
                            else
                            {
                                SaveStatus = JobCompletionState.InvalidJobNoCompleteFailure;
                                SaveMessage = "Job does not have a job number.";
                            }

                            break;
                        }
                }

                blnJobCompleteSuccess = true;
            }
            catch (Exception ex)
            {
                throw;
            }

            return blnJobCompleteSuccess;
        }
    }
}
