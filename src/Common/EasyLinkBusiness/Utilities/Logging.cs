using System;
using System.Diagnostics;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.EntityServices;
using EasyLinkGlobals;

namespace EasyLinkBusiness.Utilities
{
    /// <summary>
    /// Writes messages and exceptions to the EasyLink error log (EHAErrorLog).
    /// Logging never throws: when the database cannot be written the entry goes to Trace instead.
    /// </summary>
    public static class Logging
    {
        public static void LogMessage(string message, int? userID = null, int? sessionID = null)
        {
            Write(message, EasyLinkGlobals.Enums.EHAApplication.EasyLink, userID, sessionID, null, false);
        }

        public static void LogException(Exception ex, int? userID = null, int? sessionID = null, EasyLinkGlobals.Enums.EHAApplication errorEndPoint = EasyLinkGlobals.Enums.EHAApplication.EasyLink, int? jobID = null)
        {
            Write(GlobalFunctions.GetExceptionDetail(ex), errorEndPoint, userID, sessionID, jobID, false);
        }

        public static void LogException(Exception ex, int? userID, int? sessionID, EasyLinkGlobals.Enums.EHAApplication errorEndPoint, bool authenticationError)
        {
            Write(GlobalFunctions.GetExceptionDetail(ex), errorEndPoint, userID, sessionID, null, authenticationError);
        }

        private static void Write(string message, EasyLinkGlobals.Enums.EHAApplication application, int? userID, int? sessionID, int? jobID, bool authenticationError)
        {
            if (message == null) message = string.Empty;

            try
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    ErrorLogES errorLog = new ErrorLogES(uow);
                    errorLog.LogError(message, application, userID, sessionID, jobID, authenticationError);
                    uow.SaveAllChanges();
                }
            }
            catch (Exception logFailure)
            {
                try
                {
                    Trace.TraceError("EasyLink log entry could not be saved ({0}). Entry: [{1}] user {2} session {3} job {4}: {5}",
                        logFailure.Message, application, userID, sessionID, jobID, message);
                }
                catch
                {
                    // nothing more can be done
                }
            }
        }
    }
}
