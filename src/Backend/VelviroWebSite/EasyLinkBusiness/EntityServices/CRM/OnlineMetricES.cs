using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DTO;
using EasyLinkGlobals;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class OnlineMetricES : EntityServiceMC<Session>
    {
        #region Constants

        public const string WebServicePerformanceBins = "'0-5','5-10','10-15','15-20','20-30','30+'";

        private const string Comma = ",";

        #endregion

        #region Member Variables

        private bool mDoneWebServiceMeasure;
        private int mWebServicePerfCount;
        private decimal mWebServicePerfMax;
        private decimal mWebServicePerfMin;
        private decimal mWebServicePerfAvg;
        private List<WebServiceReponseMetricDTO> mWebServicePerfMeasures;

        private Dictionary<int, int> mBinCounts;

        private SortedList<string, int> mSubsTimeCounts;
        private SortedList<string, int> mRenewTimeCounts;
        private int mPageViews;
        private int mEligableViews;
        private int mDetailsViews;
        private int mPaymentViews;
        private int mPageSubmissions;
        private int mPageSuccesses;
        private int mRenewPageViews;
        private int mRenewMemberViews;
        private int mRenewPaymentViews;
        private int mRenewSubmissions;
        private int mRenewSuccesses;

        #endregion

        #region Properties

        public int WebServicePerformanceMeasureCount
        {
            get
            {
                if (mDoneWebServiceMeasure)
                    return mWebServicePerfCount;
                else
                {
                    throw new EasyLinkException("Have not collected Web Service Performance Measures");
                }
            }
        }

        public decimal WebServicePerformanceMeasureMaxSeconds
        {
            get
            {
                if (mDoneWebServiceMeasure)
                    return mWebServicePerfMax;
                else
                {
                    throw new EasyLinkException("Have not collected Web Service Performance Measures");
                }
            }
        }

        public decimal WebServicePerformanceMeasureMinSeconds
        {
            get
            {
                if (mDoneWebServiceMeasure)
                    return mWebServicePerfMin;
                else
                {
                    throw new EasyLinkException("Have not collected Web Service Performance Measures");
                }
            }
        }

        public decimal WebServicePerformanceMeasureAverageSeconds
        {
            get
            {
                if (mDoneWebServiceMeasure)
                    return mWebServicePerfAvg;
                else
                {
                    throw new EasyLinkException("Have not collected Web Service Performance Measures");
                }
            }
        }

        public List<WebServiceReponseMetricDTO> WebServicePerformanceMeasures
        {
            get
            {
                if (mDoneWebServiceMeasure)
                    return mWebServicePerfMeasures;
                else
                {
                    throw new EasyLinkException("Have not collected Web Service Performance Measures");
                }
            }
        }

        public int OnlinePaymentSubsPageViews
        {
            get
            {
                return mPageViews;
            }
        }

        public int OnlinePaymentSubsEligableViews
        {
            get
            {
                return mEligableViews;
            }
        }

        public int OnlinePaymentSubsDetailsViews
        {
            get
            {
                return mDetailsViews;
            }
        }

        public int OnlinePaymentSubsPaymentViews
        {
            get
            {
                return mPaymentViews;
            }
        }

        public int OnlinePaymentSubsSubmissions
        {
            get
            {
                return mPageSubmissions;
            }
        }

        public int OnlinePaymentSubsSuccesses
        {
            get
            {
                return mPageSuccesses;
            }
        }

        public string OnlinePaymentSubsViewTimeOfDay
        {
            get
            {
                if (mSubsTimeCounts == null)
                    throw new EasyLinkException("Have not processed online payment metrics.");

                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, int> kvp in mSubsTimeCounts)
                {
                    sb.Append("['" + kvp.Key + "', " + Conversions.ToString(kvp.Value) + "],");
                }
                if (sb.Length > 2)
                    sb.Remove(sb.Length - 1, 1);

                return sb.ToString();
            }
        }

        public int OnlinePaymentRenewalPageViews
        {
            get
            {
                return mRenewPageViews;
            }
        }
        public int OnlinePaymentRenewalMemberViews
        {
            get
            {
                return mRenewMemberViews;
            }
        }
        public int OnlinePaymentRenewalPaymentViews
        {
            get
            {
                return mRenewPaymentViews;
            }
        }
        public int OnlinePaymentRenewalSubmissions
        {
            get
            {
                return mRenewSubmissions;
            }
        }
        public int OnlinePaymentRenewalSuccesses
        {
            get
            {
                return mRenewSuccesses;
            }
        }

        public string OnlinePaymentRenewalViewTimeOfDay
        {
            get
            {
                if (mRenewTimeCounts == null)
                    throw new EasyLinkException("Have not processed online payment metrics.");

                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, int> kvp in mRenewTimeCounts)
                {
                    sb.Append("['" + kvp.Key + "', " + Conversions.ToString(kvp.Value) + "],");

                }
                if (sb.Length > 2)
                    sb.Remove(sb.Length - 1, 1);

                return sb.ToString();
            }
        }

        #endregion

        public OnlineMetricES(MultiContextUnitOfWork unitOfWork)
            : base()
        {
            this.unitOfWork = unitOfWork;
            mDoneWebServiceMeasure = false;
        }

        public void GetMemberSearchWebServiceMeasures(DateTime? fromDate, DateTime? toDate)
        {
            OnlineMetricRepository repo = new OnlineMetricRepository(unitOfWork);

            mWebServicePerfMeasures = repo.GetWebServiceResponseMeasures(fromDate, toDate);
            mWebServicePerfCount = mWebServicePerfMeasures.Count;
            if (mWebServicePerfCount > 0)
            {
                mWebServicePerfMax = (decimal)mWebServicePerfMeasures.Max(x => x.ResponseTime.TotalSeconds);
                mWebServicePerfMin = (decimal)mWebServicePerfMeasures.Min(x => x.ResponseTime.TotalSeconds);
                mWebServicePerfAvg = (decimal)mWebServicePerfMeasures.Average(x => x.ResponseTime.TotalSeconds);
            }
            else
            {
                mWebServicePerfMax = 0m;
                mWebServicePerfAvg = 0m;
                mWebServicePerfMin = 0m;
            }

            mDoneWebServiceMeasure = true;
        }

        public string CalculateHistogramValues()
        {
            if (mDoneWebServiceMeasure)
            {
                mBinCounts = new Dictionary<int, int>();
                mBinCounts.Add(1, mWebServicePerfMeasures.Where(_xx => _xx.ResponseTime.TotalSeconds <= 5.0).ToList().Count);
                mBinCounts.Add(2, mWebServicePerfMeasures.Where(_ms => _ms.ResponseTime.TotalSeconds > 5.0 && _ms.ResponseTime.TotalSeconds <= 10.0).ToList().Count);
                mBinCounts.Add(3, mWebServicePerfMeasures.Where(_ms => _ms.ResponseTime.TotalSeconds > 10.0 && _ms.ResponseTime.TotalSeconds <= 15.0).ToList().Count);
                mBinCounts.Add(4, mWebServicePerfMeasures.Where(_ms => _ms.ResponseTime.TotalSeconds > 15.0 && _ms.ResponseTime.TotalSeconds <= 20.0).ToList().Count);
                mBinCounts.Add(5, mWebServicePerfMeasures.Where(_ms => _ms.ResponseTime.TotalSeconds > 20.0 && _ms.ResponseTime.TotalSeconds <= 30.0).ToList().Count);
                mBinCounts.Add(6, mWebServicePerfMeasures.Where(_ms => _ms.ResponseTime.TotalSeconds > 30.0).ToList().Count);
            }
            else
            {
                throw new EasyLinkException("Have not collected Web Service Performance Measures");
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(mBinCounts[1].ToString() + Comma);
            sb.Append(mBinCounts[2].ToString() + Comma);
            sb.Append(mBinCounts[3].ToString() + Comma);
            sb.Append(mBinCounts[4].ToString() + Comma);
            sb.Append(mBinCounts[5].ToString() + Comma);
            sb.Append(mBinCounts[6].ToString());

            return sb.ToString();
        }

        public void GetOnlinePaymentMeasures(DateTime? fromDate, DateTime? toDate)
        {
            OnlineMetricRepository repo = new OnlineMetricRepository(unitOfWork);
            mPageViews = repo.GetSubscriptionPageViews(fromDate, toDate);
            mEligableViews = repo.GetSubscriptionStep2Views(fromDate, toDate);
            mDetailsViews = repo.GetSubscriptionStep3Views(fromDate, toDate);
            mPaymentViews = repo.GetSubscriptionStep4Views(fromDate, toDate);
            mPageSubmissions = repo.GetSubscriptionSubmitAttempts(fromDate, toDate);
            mPageSuccesses = repo.GetSubscriptionSuccessCount(fromDate, toDate);

            mRenewPageViews = repo.GetRenewalPageViews(fromDate, toDate);
            mRenewMemberViews = repo.GetRenewStep2Views(fromDate, toDate);
            mRenewPaymentViews = repo.GetRenewStep3Views(fromDate, toDate);
            mRenewSubmissions = repo.GetRenewSubmitAttempts(fromDate, toDate);
            mRenewSuccesses = repo.GetRenewalSuccessCount(fromDate, toDate);

            mSubsTimeCounts = new SortedList<string, int>();
            mRenewTimeCounts = new SortedList<string, int>();

            CalculateViewsTimeDistribution(repo.GetSubscriptionPageViewTimestamps(fromDate, toDate), mSubsTimeCounts);
            CalculateViewsTimeDistribution(repo.GetRenewalPageViewTimestamps(fromDate, toDate), mRenewTimeCounts);
        }

        private void CalculateViewsTimeDistribution(List<DateTime> timestamps, SortedList<string, int> timeCounts)
        {
            timeCounts.Add("0700 - 0900", timestamps.Where(_ts => (_ts.Hour >= 7) && (_ts.Hour < 9)).Count());
            timeCounts.Add("0900 - 1100", timestamps.Where(_ts => (_ts.Hour >= 9) && (_ts.Hour < 11)).Count());
            timeCounts.Add("1100 - 1400", timestamps.Where(_ts => (_ts.Hour >= 11) && (_ts.Hour < 14)).Count());
            timeCounts.Add("1400 - 1700", timestamps.Where(_ts => (_ts.Hour >= 14) && (_ts.Hour < 17)).Count());
            timeCounts.Add("1700 - 2200", timestamps.Where(_ts => (_ts.Hour >= 17) && (_ts.Hour < 22)).Count());
            timeCounts.Add("2200 - 0700", timestamps.Where(_ts => (_ts.Hour >= 22) || (_ts.Hour < 7)).Count());
        }
    }
}
