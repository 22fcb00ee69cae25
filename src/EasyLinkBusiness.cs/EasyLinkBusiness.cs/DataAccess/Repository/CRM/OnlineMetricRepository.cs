using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using UOWPatternLib;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class OnlineMetricRepository : RepositoryMS<Session>
    {
        const int TimerFieldID = 52;
        const int MemberFieldID = 1;
        const int SuburbIDFieldID = 4;
        const int FingerPrintFieldID = 34;
        const int SecurePaySummaryCode = 38;
        const int FingerPrintResponseFieldID = 46;
        const int CRMMemberID = 65;

        public OnlineMetricRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public List<WebServiceReponseMetricDTO> GetWebServiceResponseMeasures(
            DateTime? fromDate, DateTime? toDate)
        {
            if (toDate != null) toDate = toDate.Value.AddDays(1);

            var sessSteps = (from _ss in Context<EasyBuildClientEntities>().SessionStep
                            where _ss.MenuSessionFields.ID == TimerFieldID
                                 && (fromDate == null || _ss.DateInserted >= fromDate.Value)
                                 && (toDate == null || _ss.DateInserted <= toDate.Value)
                             select new { Timestamp = _ss.DateInserted, ResponseTicks = _ss.FieldData })
                                .ToList();
            var retList = new List<WebServiceReponseMetricDTO>();
            foreach (var _ss in sessSteps)
            {
                retList.Add(new WebServiceReponseMetricDTO()
                {
                    Timestamp = _ss.Timestamp,
                    ResponseTime = TimeSpan.FromTicks(Conversions.ToLong(_ss.ResponseTicks)),
                });
            }
            return retList;
        }

        public int GetSubscriptionPageViews(DateTime? fromDate, DateTime? toDate)
        {
            return GetPageViews(fromDate, toDate,
                SessionType.Join);
        }

        public int GetRenewalPageViews(DateTime? fromDate, DateTime? toDate)
        {
            return GetPageViews(fromDate, toDate,
                SessionType.Renew);
        }

        private int GetPageViews(DateTime? fromDate, DateTime? toDate, SessionType sessType)
        {
            if (toDate != null) toDate = toDate.Value.AddDays(1);
            var strSessType = GetSessionType(sessType);
            var results = from _s in Context<EasyBuildClientEntities>().vw_SessionTypes
                          where _s.SourceID == 2
                             && _s.SessionType == strSessType
                             && (fromDate == null || _s.InsertedDate >= fromDate.Value)
                             && (toDate == null || _s.InsertedDate <= toDate.Value)
                          select _s.ID;
            return results.Count();
        }

        public int GetSubscriptionStep2Views(DateTime? fromdate, DateTime? toDate)
        {
            return GetStepViews(fromdate, toDate, MemberFieldID,
                SessionType.Join);
        }

        public int GetSubscriptionStep3Views(DateTime? fromDate, DateTime? toDate)
        {
            return GetStepViews(fromDate, toDate, SuburbIDFieldID,
                SessionType.Join);
        }

        public int GetSubscriptionStep4Views(DateTime? fromDate, DateTime? toDate)
        {
            return GetStepViews(fromDate, toDate, FingerPrintFieldID,
                SessionType.Join);
        }

        public int GetSubscriptionSubmitAttempts(DateTime? fromDate, DateTime? toDate)
        {
            return GetStepViews(fromDate, toDate, FingerPrintResponseFieldID,
                SessionType.Join);
        }

        public int GetSubscriptionSuccessCount(DateTime? fromDate, DateTime? toDate)
        {
            if (toDate != null) toDate = toDate.Value.AddDays(1);
            
            var strSessType = GetSessionType(SessionType.Join);
            var results = from _ms in Context<EasyBuildClientEntities>().MemberSession
                          join _v in Context<EasyBuildClientEntities>().vw_SessionTypes
                          on _ms.SessionID equals _v.ID
                          where _v.SourceID == 2
                             && _v.SessionType == strSessType
                             && (fromDate == null || _v.InsertedDate >= fromDate.Value)
                             && (toDate == null || _v.InsertedDate <= toDate.Value)
                          select _v.ID;
            return results.Count();
        }

        public int GetRenewStep2Views(DateTime? fromdate, DateTime? toDate)
        {
            return GetStepViews(fromdate, toDate, CRMMemberID,
                SessionType.Renew);
        }

        public int GetRenewStep3Views(DateTime? fromDate, DateTime? toDate)
        {
            return GetStepViews(fromDate, toDate, FingerPrintFieldID,
                SessionType.Renew);
        }

        public int GetRenewSubmitAttempts(DateTime? fromDate, DateTime? toDate)
        {
            return GetStepViews(fromDate, toDate, FingerPrintResponseFieldID,
                SessionType.Renew);
        }

        public int GetRenewalSuccessCount(DateTime? fromDate, DateTime? toDate)
        {
            if (toDate != null) toDate = toDate.Value.AddDays(1);

            var strSessType = GetSessionType(SessionType.Renew);
            var results = from _v in Context<EasyBuildClientEntities>().vw_SessionTypes
                          join _ss in Context<EasyBuildClientEntities>().SessionStep on _v.ID equals _ss.SessionID
                          where _v.SourceID == 2
                             && _v.SessionType == strSessType
                             && (fromDate == null || _v.InsertedDate >= fromDate.Value)
                             && (toDate == null || _v.InsertedDate <= toDate.Value)
                             && _ss.SessionFieldID == SecurePaySummaryCode
                             && _ss.FieldData == "1"
                          select _v.ID;
            return results.Count();
        }

        private int GetStepViews(DateTime? fromDate, DateTime? toDate, int fieldID, SessionType sessType)
        {
            if (toDate != null) toDate = toDate.Value.AddDays(1);
            var strSessType = GetSessionType(sessType);
            var results = from _ss in Context<EasyBuildClientEntities>().SessionStep
                          join _v in Context<EasyBuildClientEntities>().vw_SessionTypes
                          on _ss.SessionID equals _v.ID
                          where _v.SourceID == 2
                             && _v.SessionType == strSessType
                             && _ss.SessionFieldID == fieldID
                             && (fromDate == null || _v.InsertedDate >= fromDate.Value)
                             && (toDate == null || _v.InsertedDate <= toDate.Value)
                          select _v.ID;
            return results.Count();
        }

        public List<DateTime> GetSubscriptionPageViewTimestamps(DateTime? fromDate, DateTime? toDate)
        {
            return GetPageViewTimestamps(fromDate, toDate, SessionType.Join);
        }

        public List<DateTime> GetRenewalPageViewTimestamps(DateTime? fromDate, DateTime? toDate)
        {
            return GetPageViewTimestamps(fromDate, toDate, SessionType.Renew);
        }

        private List<DateTime> GetPageViewTimestamps(DateTime? fromDate, DateTime? toDate, SessionType sessType)
        {
            if (toDate != null) toDate = toDate.Value.AddDays(1);
            string strSessionType = GetSessionType(sessType);
            var results = (from _v in Context<EasyBuildClientEntities>().vw_SessionTypes
                           where _v.SourceID == 2
                              && _v.SessionType == strSessionType
                              && (fromDate == null || _v.InsertedDate >= fromDate.Value)
                              && (toDate == null || _v.InsertedDate <= toDate.Value)
                           select _v.InsertedDate).ToList();
            return results;
        }

        private enum SessionType
        {
            Join = 1,
            Renew = 2,
        }

        private string GetSessionType(SessionType sessType)
        {
            switch (sessType)
            {
                case SessionType.Join:
                    return "JOIN";
                case SessionType.Renew:
                    return "RENEW";
            }
            throw new InvalidOperationException("Unknown session type : " + ((int)sessType).ToString());
        }
    }
}
