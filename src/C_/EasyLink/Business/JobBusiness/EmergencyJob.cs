using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.JobData;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.JobBusiness
{
    public class EmergencyJob
    {
        public static Dictionary<JobStatus, DateTime> GetJobStatusEventList(int jobID)
        {
            var keys = EasyLinkGlobals.Functions.CreateKeyList();
            var row = keys.NewRow();
            row["ID"] = jobID;
            keys.Rows.Add(row);
            var jl = EasyLinkBusiness.JobData.JobList.GetJobStatusValues(keys);
            return ConvertToDict(jl);
        }
        private static Dictionary<JobStatus, DateTime> ConvertToDict(System.Data.DataTable dt)
        {
            Dictionary<JobStatus, DateTime> d = new Dictionary<JobStatus, DateTime>();
            foreach (System.Data.DataRow d1 in dt.Rows)
                d.Add((JobStatus)Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(d1["StatusID"]),
                    Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(d1["Happened"]));

            return d;
        }

        public static void LostToComplete(int jobID, int userID, string userName)
        {
            var uow = new NewJobData();
            uow.UserID = userID;
            uow.UserName = userName;
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (System.Data.SqlClient.SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        JobDetails.Resolve(jobID, cn, tr);
                        JobDetails.InsertJobStatusChange(cn, tr, jobID, JobStatus.Complete, userID);
                        JobDetails.InsertJobNote(cn, tr, uow, DateTime.Now, jobID, "Job moved from Lost to Complete.", "");

                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        tr.Rollback();
                        throw;
                    }

                }
            }
        }

        public static JobDetails CreateDirectCopy(int jobID, int userID, string userName, JobCreationSource source, int companyID, 
            bool ignoreClientCompanyMapping = false, JobListControls workTypeID = JobListControls.Quotes)
        {
            var thisJob = new JobDetails(jobID);
            var err = thisJob.Load();
            if (err.Equals(string.Empty))
            {
                var uow = new NewJobData();
                int jobTypeID = 0;
                string jobType = string.Empty;
                if (ignoreClientCompanyMapping) {
                    uow.ClientID = thisJob.ClientCompanyID;
                    uow.JobTypeID = thisJob.JobTypeID;
                    uow.JobType = thisJob.JobType;
                }
                else
                {                    
                    uow.ClientID =  ClientCompanyAS.GetMappedScheduledWorksClient(thisJob.ClientCompanyID);
                    if (JobTypeAS.TryResolveJobType(uow.ClientID, thisJob.JobType, companyID, ref jobTypeID, ref jobType))
                    {
                        uow.JobTypeID = jobTypeID;
                        uow.JobType = jobType;
                    }
                    else
                    {
                        uow.JobTypeID = -1;
                        uow.JobType = "Unknown";
                    }                
                }
                uow.Vendor = new JobVendor(thisJob.JobID);
                uow.Vendor.Load();
                uow.UserID = userID;
                uow.UserName = userName;
                uow.WorkTypeID = (int) workTypeID;
                uow.Description = string.Format("Scheduled job to manage recommendations from job {0}", thisJob.JobNo);
                uow.CompanyID = ClientCompanyAS.GetMappedCompanyIDForClient(thisJob.ClientCompanyID);

                var newJob = thisJob.CopyJob(uow, source, ref err);
                if (!err.Equals(string.Empty))
                    throw new EasyLinkException(err);
                return newJob;

            }
            else
            {
                throw new EasyLinkException(err);
            }
        }

    }
}
