using EasyLinkBusiness.Models;
using System;
using System.Linq;
using System.Data.SqlClient;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;

namespace EasyLinkBusiness.EntityServices
{
    public class ErrorLogES : UOWPatternLib.EntityServiceMC<EHAErrorLog>
    {
        public ErrorLogES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAErrorLog LogError(String message, EasyLinkGlobals.Enums.EHAApplication application, int? userID, int? sessionID, int? jobID = null, bool authError = false)
        {
            if (userID.HasValue && userID.Value == 0)
            {
                userID = null;
                message = "Supplied UserID was 0. " + message;
            }

            if (sessionID.HasValue && sessionID.Value == 0)
            {
                sessionID = null;
                message = "Supplied SessionID was 0. " + message;
            }

            if (jobID.HasValue && jobID.Value == 0)
            {
                jobID = null;
                message = "Supplied JobID was 0. " + message;
            }

            if (jobID.HasValue)
                if (!CheckJobIDForeignKeyConstraint(jobID.Value)) //Check if the JobID is in the EHAJob before supplying the JobID. Otherwise a FK error will occur.
                {
                    message = string.Format("Supplied JobID: {0} does not exist. ", jobID.Value) + message;
                    jobID = null;
                }

            EHAErrorLog el = new EHAErrorLog();

            el.ErrorMessage = message;
            el.EHAApplicationID = (int)application;
            el.UserID = userID;
            el.SessionID = sessionID;
            el.InsertedDate = DateTime.Now;
            el.JobID = jobID;
            el.AuthenticationError = authError;
            unitOfWork.context<EasyLinkEntities>().EHAErrorLog.Add(el);

            return el;
        }

        [Obsolete("Use the Utilities logging methods instead of this.")]
        public static void LogErrorUtility(String message, EasyLinkGlobals.Enums.EHAApplication application, int? userID, int? sessionID)
        {
            try
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    ErrorLogES es = new ErrorLogES(uow);
                    EHAErrorLog error = es.LogError(message, application, userID, sessionID);

                    uow.SaveAllChanges();
                }
            }
            catch(Exception ex)
            {
                //Do not handle this error. Just ignore it so we don't get a recursive loop.
            }
        }

        public EHANetworkLog LogNetworkMessage(String service, String method, bool inwards, String content, int? userID, int? sessionID, String userAgent)
        {
            EHANetworkLog log = new EHANetworkLog();
            log.Service = service;
            log.Method = method;
            log.Direction = inwards ? "IN" : "OUT";
            log.UserAgent = string.IsNullOrWhiteSpace(userAgent) ? "EasyLink Server Application" : userAgent;
            log.InsertedDate = DateTime.Now;
            log.MessageContent = content;
            log.SessionID = sessionID;
            log.UserID = userID;
            unitOfWork.context<EasyLinkEntities>().EHANetworkLog.Add(log);

            return log;
        }

        private bool CheckJobIDForeignKeyConstraint(int jobID)
        {
            try
            {
                JobRepository repo = new JobRepository(unitOfWork);
                return repo.GetQueryByID(jobID).Any();
            }
            catch
            {
                return false;
            }
        }
    }
}
