#region Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using GlobalUtil = EasyLinkGlobals.clsUtility;
using EasyLinkGlobals;
using HtmlAgilityPack;
using Newtonsoft.Json;
#endregion

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        /// <summary>
        /// Hosts holding values for obtaining/displaying KPIs
        /// </summary>
        public class KPIItems
        {
            public const string Today = "Today";
            public const string Yesterday = "Yesterday";
            public const string WeekToDate = "WeekToday";
            public const string PreviousWeek = "LastWeek";
            public const string MonthToDate = "MonthToday";
            public const string PreviousMonth = "LastMonth";
            public const string YearToDate = "YTD";
        }
        public class KPIReportItem
        {
            public string ItemType;
            public string Label;
            public int? ItemCount;
            public decimal? PercentOfTotalOrTarget;
            public decimal KPIMeasure;
        }
        
        public class KPIReportItemType
        {
            public const string FullRange = "Full Range";
            public const string JobType = "Job Type";
            public const string ByDate = "By Date";
            public const string Zone = "Zone";
        }


        public partial class KPIRecord : Dictionary<string, decimal?>
        {
            /// <summary>
            /// Variables.
            /// </summary>
            private Enums.KPIs mID;
            private string mStoredProcName;
            private List<SqlParameter> mSqlParams;
            private bool mHasValue;
            private bool mHasConfig;
            private bool mIsJobTotals;
            private int mClientID;
            private bool? mWorkType;
            private int mGroupID;
            private int mSuburbCategoryID;
            private bool mIsReliant;
            private Enums.KPIs mReliantOn;
            private bool mIsActionT;
            private Action<KPIRecord, KPIRecord> mActionTarget;
            public Action<KPIRecord, DateTime, DateTime, int, int, Enums.KPIFrequency, int, int> ReportStatsActionTarget;
            private bool mCalculatesOwnReportStats;
            private int mCompanyID;
            private List<KPIReportItem> mReportStats;


            #region Accessors
            public bool IsJobTotals
            {
                get { return mIsJobTotals; }
            }
            public bool HasValues
            {
                get { return mHasValue; }
                protected internal set { this.mHasValue = value; }
            }
            public bool HasConfig
            {
                get { return this.mHasConfig; }
            }
            public bool IsReliant
            {
                get { return this.mIsReliant; }
                protected internal set { this.mIsReliant = value; }
            }
            public Enums.KPIs ReliantOn
            {
                get { return this.mReliantOn; }
            }
            public bool IsActionT
            {
                get { return this.mIsActionT; }
            }
            public Action<KPIRecord, KPIRecord> ActionTarget
            {
                get { return mActionTarget; }
            }
            public int ClientCompanyID
            {
                get { return mClientID; }
            }
            public int GroupID
            {
                get { return mGroupID; }
            }
            public int SuburbCategoryID
            {
                get { return mSuburbCategoryID; }
            }
            public int KPIID
            {
                get { return (int)mID; }
            }

            public bool CalculatesOwnReportStats
            {
                get { return mCalculatesOwnReportStats; }
                set { mCalculatesOwnReportStats = value; }
            }

            public int CompanyID
            {
                get { return mCompanyID; }
                set { mCompanyID = value; }
            }

            public List<KPIReportItem> ReportStatistics
            {
                get { return mReportStats; }
                set { mReportStats = value; }
            }


            #endregion

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="kpiID">ID from the enums for the KPI we're dealing with</param>
            /// <param name="clientID">Client we want to collate data for</param>
            /// <param name="workType">local or interstate - only been converted to nullable true/false etc</param>
            /// <param name="jobTypeGroup">The group''s id</param>
            /// <param name="suburbCategoryID">The ID for the suburb category - for zones</param>
            /// <remarks></remarks>
            public KPIRecord(int kpiID, int clientID, bool? workType, int jobTypeGroup, int suburbCategoryID)
            {
                mHasConfig = false;
                mHasValue = false;
                mIsJobTotals = false;
                mIsReliant = false;
                mIsActionT = false;
                mSqlParams = new List<SqlParameter>();
                mCalculatesOwnReportStats = false;


                mClientID = clientID;
                mWorkType = workType;
                mGroupID = jobTypeGroup;
                mSuburbCategoryID = suburbCategoryID;

                if (Enum.IsDefined(typeof(Enums.KPIs), kpiID))
                {
                    mID = (Enums.KPIs)kpiID;
                    Configure();
                }
            }

            
        }


        /// <summary>
        /// Calculates the ratios of the KPI Items for Year to Date, MonthToday, Last Month, WeekToday, Last Week, Today and Yesterday
        /// </summary>
        /// <param name="BaseQuery">Base Query to be filtered</param>
        /// <param name="resultKPI">Result KPI Object that stores the items calculated</param>
        /// <param name="reliantKPI">Reliant KPI Object that provides the dates for division</param>
        /// <param name="flipDivision">Flips the lefthand/righthand division of the calculations.</param>
        /// <remarks></remarks>
        private static void CalculateMetrics(List<DateTime> BaseQuery, ref KPIRecord resultKPI, KPIRecord reliantKPI, bool flipDivision = false)
        {
            Dates cachedDates = new Dates();
            cachedDates.Load();

            int todayCount = BaseQuery.Where(dt => dt.Date == cachedDates.Today.Date).Count();
            int yesterdayCount = BaseQuery.Where(dt => dt.Date == cachedDates.Yesterday.Date).Count();
            int weekTodayCount = BaseQuery.Where(dt => dt.Date >= cachedDates.WeekStart.Date && dt.Date <= cachedDates.Today.Date).Count();
            int lastWeekCount = BaseQuery.Where(dt => dt.Date >= cachedDates.PreviousWeekStart.Date && dt.Date <= cachedDates.WeekStart.AddDays(-1)).Count();
            int monthTodayCount = BaseQuery.Where(dt => dt.Month == cachedDates.Today.Month && dt.Year == cachedDates.Today.Year).Count();
            int lastMonthCount = BaseQuery.Where(dt => dt.Month == cachedDates.PreviousMonthStart.Month).Count();
            int ytdCount = BaseQuery.Where(dt => dt.Date >= cachedDates.YearStart && dt.Date <= cachedDates.Today).Count();

            // Today
            if (flipDivision && todayCount == 0)
                resultKPI.Add(KPIItems.Today, null);
            else if (!flipDivision && reliantKPI[KPIItems.Today] == 0)
                resultKPI.Add(KPIItems.Today, null);
            else
            {
                Decimal? resultVal;
                if (!flipDivision)
                    resultVal = todayCount / reliantKPI[KPIItems.Today];
                else
                    resultVal = reliantKPI[KPIItems.Today] / todayCount;
                resultKPI.Add(KPIItems.Today, resultVal);
            }

            // Yesterday
            if (flipDivision && yesterdayCount == 0)
                resultKPI.Add(KPIItems.Yesterday, null);
            else if (!flipDivision && reliantKPI[KPIItems.Yesterday] == 0)
                resultKPI.Add(KPIItems.Yesterday, null);
            else
            {
                Decimal? resultVal;
                if (!flipDivision)
                    resultVal = yesterdayCount / reliantKPI[KPIItems.Yesterday];
                else
                    resultVal = reliantKPI[KPIItems.Yesterday] / yesterdayCount;
                resultKPI.Add(KPIItems.Yesterday, resultVal);
            }

            // WeekToday
            if (flipDivision && weekTodayCount == 0)
                resultKPI.Add(KPIItems.WeekToDate, null);
            else if (!flipDivision && reliantKPI[KPIItems.WeekToDate] == 0)
                resultKPI.Add(KPIItems.WeekToDate, null);
            else
            {
                Decimal? resultVal;
                if (!flipDivision)
                    resultVal = weekTodayCount / reliantKPI[KPIItems.WeekToDate];
                else
                    resultVal = reliantKPI[KPIItems.WeekToDate] / weekTodayCount;
                resultKPI.Add(KPIItems.WeekToDate, resultVal);
            }

            // Last Week
            if (flipDivision && lastWeekCount == 0)
                resultKPI.Add(KPIItems.PreviousWeek, null);
            else if (!flipDivision && reliantKPI[KPIItems.PreviousWeek] == 0)
                resultKPI.Add(KPIItems.PreviousWeek, null);
            else
            {
                Decimal? resultVal;
                if (!flipDivision)
                    resultVal = lastWeekCount / reliantKPI[KPIItems.PreviousWeek];
                else
                    resultVal = reliantKPI[KPIItems.PreviousWeek] / lastWeekCount;
                resultKPI.Add(KPIItems.PreviousWeek, resultVal);
            }

            // MonthToday
            if (flipDivision && monthTodayCount == 0)
                resultKPI.Add(KPIItems.MonthToDate, null);
            else if (!flipDivision && reliantKPI[KPIItems.MonthToDate] == 0)
                resultKPI.Add(KPIItems.MonthToDate, null);
            else
            {
                Decimal? resultVal;
                if (!flipDivision)
                    resultVal = monthTodayCount / reliantKPI[KPIItems.MonthToDate];
                else
                    resultVal = reliantKPI[KPIItems.MonthToDate] / monthTodayCount;
                resultKPI.Add(KPIItems.MonthToDate, resultVal);
            }

            // Last Month
            if (flipDivision && lastMonthCount == 0)
                resultKPI.Add(KPIItems.PreviousMonth, null);
            else if (!flipDivision && reliantKPI[KPIItems.PreviousMonth] == 0)
                resultKPI.Add(KPIItems.PreviousMonth, null);
            else
            {
                Decimal? resultVal;
                if (!flipDivision)
                    resultVal = lastMonthCount / reliantKPI[KPIItems.PreviousMonth];
                else
                    resultVal = reliantKPI[KPIItems.PreviousMonth] / lastMonthCount;

                resultKPI.Add(KPIItems.PreviousMonth, resultVal);
            }

            // YTD
            if (flipDivision && ytdCount == 0)
                resultKPI.Add(KPIItems.YearToDate, null);
            else if (!flipDivision && reliantKPI[KPIItems.YearToDate] == 0)
                resultKPI.Add(KPIItems.YearToDate, null);
            else
            {
                Decimal? resultVal;
                if (!flipDivision)
                    resultVal = ytdCount / reliantKPI[KPIItems.YearToDate];
                else
                    resultVal = reliantKPI[KPIItems.YearToDate] / ytdCount;

                resultKPI.Add(KPIItems.YearToDate, resultVal);
            }

        }
    }
}
