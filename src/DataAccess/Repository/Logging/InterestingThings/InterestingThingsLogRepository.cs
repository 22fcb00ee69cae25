using System;
using System.Linq;

using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using EasyLinkBusiness;
using System.Data.Entity;
using System.Data.SqlClient;


namespace EasyLinkBusiness.DataAccess.Repository.Logging
{
    public class InterestingThingsLogRepository : RepositoryMS<EHAInterestingThingsLog>
    {
        public const int LogCategoryMaxlength = 100;


        public InterestingThingsLogRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAInterestingThingsLog getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAInterestingThingsLog> GetQueryByID(int id)
        {
            IQueryable<EHAInterestingThingsLog> results = GetQuery().Where(l => l.ID == (long)id);

            return results;
        }


        //Get query to be used as a base for other queries in this
        //class
        protected internal IQueryable<EHAInterestingThingsLog> GetQuery()
        {
            IQueryable<EHAInterestingThingsLog> results = Context<EasyLinkEntities>().EHAInterestingThingsLog.Select(_l => _l);

            return results;
        }

        protected internal EHAInterestingThingsLog Add(string logCategory, string logData, int? userID, int? sessionID, int? jobID, EHAApplication applicationID)
        {
            //Only log the category if it is set
            if (string.IsNullOrWhiteSpace(logCategory))
            {
                logCategory = null;
            }

            //The category is usually caller defined text (e.g.
            //fully qualified name of calling function).
            //Truncate the string if too long
            if (logCategory != null && logCategory.Length > LogCategoryMaxlength)
            {
                logCategory = logCategory.Substring(0, EasyLinkBusiness.DataAccess.Repository.Logging.InterestingThingsLogRepository.LogCategoryMaxlength);
            }

            //If the log string is null or empty, make it a String.Empty
            //because supplying a NULL for the LogData property will
            //cause the entire Add() to crash because the LogData is a
            //required DB column
            if (string.IsNullOrWhiteSpace(logData))
            {
                logData = string.Empty;
            }

            //Seed=0 is defined by Identity properties in the FK columns, but codes in Zero specifications DO NOT match these rowIDs.
            if ((userID.HasValue) && (userID.Value == 0))
            {
                //supplied UserID matches an identity field in the user table so it is a seed or zero specification - make it NULL instead
                userID = null;

                //Note this information in the log data column
                logData = "Supplied User ID was zero. " + logData;
            }

            //Seed=0 is defined by Identity properties in the FK columns, but codes in Zero specifications DO NOT match these rowIDs.
            if ((sessionID.HasValue) && (sessionID.Value == 0))
            {
                //supplied SessionID matches an identity field in the user table so it is a seed or zero specification - make it NULL instead
                sessionID = null;

                //Note this information in the log data column
                logData = "Supplied Session ID was zero. " + logData;
            }

            //Seed=0 is defined by Identity properties in the FK columns, but codes in Zero specifications DO NOT match these rowIDs.
            if ((jobID.HasValue) && (jobID.Value == 0))
            {
                //supplied jobID matches an identity field in the user table so it is a seed or zero specification - make it NULL instead
                jobID = null;

                //Note this information in the log data column
                logData = "Supplied Job ID was zero. " + logData;
            }

            EHAInterestingThingsLog newLogRecord = new EHAInterestingThingsLog();

            newLogRecord.LogCategory = logCategory;
            newLogRecord.LogData = logData;
            newLogRecord.InsertedDate = DateTime.Now;
            newLogRecord.UserID = userID;
            newLogRecord.SessionID = sessionID;
            newLogRecord.JobID = jobID;
            newLogRecord.EHAApplicationID = (int)applicationID;

            Context<EasyLinkEntities>().EHAInterestingThingsLog.Add(newLogRecord);

            return newLogRecord;
        }
    }
}
