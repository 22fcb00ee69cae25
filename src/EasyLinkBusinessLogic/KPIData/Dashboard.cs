using System;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using EasyLinkGlobals;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using KPIs = EasyLinkGlobals.Enums.KPIs;
using KPIFrequency = EasyLinkGlobals.Enums.KPIFrequency;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        // A Dictionary containing info for a single KPI record, e.g. EH Full Repair Counts.
        // The keys are the reporting periods:
        // "Today", "Yesterday", "WeekToday", "LastWeek", "MonthToday", "LastMonth", "YTD"

        public partial class KPIRecord : Dictionary<string, decimal?>
        {
            private void Configure()
            {
                SqlParameter p;
                switch (mID)
                {
                    case KPIs.EHAKPIEmerResponseTimes:
                        mStoredProcName = "prSEL_EHAKPIArrivalTimeCounts";
                        AddStandardParameters();
                        p = new SqlParameter("@ArrivalTime", SqlDbType.Int);
                        p.Value = 61;
                        mSqlParams.Add(p);
                        mHasConfig = true;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_EmergencyCounts;
                        break;

                    case KPIs.EHAKPINonEmerResponseTimes:
                        mStoredProcName = "prSEL_EHAKPIArrivalTimeCounts";
                        AddStandardParameters();
                        p = new SqlParameter("@ArrivalTime", SqlDbType.Int);
                        p.Value = 91;
                        mSqlParams.Add(p);
                        mHasConfig = true;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_EmergencyCounts;
                        break;

                    case KPIs.EHAKPISuccessfulQuotesCounts:
                        mStoredProcName = "prSEL_EHAKPISuccessfulQuotesCounts";
                        AddStandardParameters();
                        mHasConfig = true;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mIsActionT = false;
                        mReliantOn = KPIs.EHAKPI_ClassEQuotedWorksInTime;
                        break;

                    case KPIs.EHAKPISuccessfulQuotesEmerCounts:
                        mStoredProcName = "prSEL_EHAKPISuccessfulQuotesEmergencyCounts";
                        AddStandardParameters();
                        mHasConfig = true;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mIsActionT = false;
                        mReliantOn = KPIs.EHAKPI_ClassEQuotedWorksInTime;
                        break;

                    case KPIs.EHAKPI_FullRepairCounts:
                        {
                            mStoredProcName = "prSEL_EHAKPIFullRepairCounts";
                            AddStandardParameters();
                            p = new SqlParameter("@CompleteCode", SqlDbType.VarChar);
                            p.Value = "EHFR";
                            mSqlParams.Add(p);
                            p = new SqlParameter("@CompleteCodeParts", SqlDbType.VarChar);
                            p.Value = "EHFRP";
                            mSqlParams.Add(p);
                            mHasConfig = true;
                            mIsJobTotals = false;
                            mIsReliant = true;
                            mReliantOn = KPIs.EHAKPI_CompletedJobCounts;
                        }

                        break;

                    case KPIs.EHAKPI_ArrivalandDispatch_ArrivalandCompleteCounts: // These all calculate reports from the same sproc.
                    case KPIs.EHAKPI_ArrivalandDispatch_CallTakenandArrivalCounts: // Their queries return counts for the various time based ranges.
                    case KPIs.EHAKPI_EmergencyCounts:
                    case KPIs.EHAKPI_CallTakenandDispatchCounts:
                    case KPIs.EHAKPI_CallTakenandArrivalCounts:
                    case KPIs.EHAKPI_DispatchandArrivalCounts:
                    case KPIs.EHAKPI_ArriveandCompleteCounts:
                    case KPIs.EHAKPI_ClassEQuotedWorksInTime:

                        mStoredProcName = "prSEL_EHAKPIJobCounts";
                        AddStandardParameters();
                        mHasConfig = true;
                        mIsJobTotals = true;
                        mIsReliant = false;
                        mIsActionT = false;
                        break;

                    case KPIs.EHAKPISuccessfulQuotesNonEmerCounts:
                        mStoredProcName = "prSEL_EHAKPISuccessfulQuotesNonEmergCounts";
                        AddStandardParameters();
                        mHasConfig = true;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mIsActionT = false;
                        mReliantOn = KPIs.EHAKPI_ClassEQuotedWorksInTime;
                        break;

                    case KPIs.EHAKPIDispatchedTimesCounts:
                        mStoredProcName = "prSEL_EHAKPIDispatchTimeCounts";
                        AddStandardParameters();
                        p = new SqlParameter("@DispatchTime", SqlDbType.Int);
                        p.Value = 2;
                        mSqlParams.Add(p);
                        mHasConfig = true;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_CallTakenandDispatchCounts;
                        break;

                    case KPIs.EHAKPI_AverageonSite:
                        mStoredProcName = "prSEL_EHAKPITimeOnSite";
                        AddStandardParameters();
                        mIsJobTotals = false;
                        mHasConfig = true;
                        mIsReliant = false;
                        break;

                    case KPIs.EHAKPI_AverageResponseTimes:
                        mStoredProcName = "prSEL_EHAKPIAvResponseTime";
                        AddStandardParameters();
                        mIsJobTotals = false;
                        mHasConfig = true;
                        mIsReliant = false;
                        break;

                    case KPIs.EHAKPI_FirstTimeFixCounts:
                        mStoredProcName = "prSEL_EHAKPIDispatchTimeCounts";
                        AddStandardParameters();
                        p = new SqlParameter("@DispatchTime", SqlDbType.Int);
                        p.Value = 99999;
                        mSqlParams.Add(p);
                        mIsJobTotals = false;
                        mHasConfig = true;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_DispatchandArrivalCounts;
                        break;

                    case KPIs.EHAKPI_ETAChangeCounts:
                        mStoredProcName = "prSEL_EHAKPI_ETAChange";
                        AddStandardParameters();
                        mIsJobTotals = false;
                        mHasConfig = true;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_CallTakenandArrivalCounts;
                        break;

                    case KPIs.EHAKPI_JobComplaints:
                        mStoredProcName = "prSEL_EHAKPIJobComplaintCounts";
                        AddStandardParameters();
                        mIsJobTotals = false;
                        mHasConfig = true;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_ArrivalandDispatch_ArrivalandCompleteCounts;
                        break;

                    case KPIs.EHAKPI_IncidentRate:
                        mHasConfig = false;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_CallTakenandDispatchCounts;
                        mIsActionT = true;
                        mActionTarget = new Action<KPIRecord, KPIRecord>((reliantKPI, resultKPI) => { Dashboard.IncidentRate.GetIncidentRate(reliantKPI, ref resultKPI); });
                        break;

                    case KPIs.EHAKPI_QuotedWorksInTime:
                        mHasConfig = false;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_ArrivalandDispatch_CallTakenandArrivalCounts;
                        mIsActionT = true;
                        mActionTarget = new Action<KPIRecord, KPIRecord>((reliantKPI, resultKPI) => { Dashboard.QuotedWorks.GetQuoteInTimeRate(reliantKPI, ref resultKPI); });
                        mCalculatesOwnReportStats = true;
                        ReportStatsActionTarget = new Action<KPIRecord, DateTime, DateTime, int, int, KPIFrequency, int, int>((resultKPI, startDate, endDate, clientID, vendorID, freq, groupID, suburbCategoryID) => { Dashboard.QuotedWorks.GetQuoteInTimeReportStats(ref resultKPI, startDate, endDate, clientID, vendorID, freq, groupID, suburbCategoryID); });
                        break;

                    case KPIs.EHAKPI_SalesConversion:
                        mHasConfig = false;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_ArrivalandDispatch_CallTakenandArrivalCounts;
                        mIsActionT = true;
                        mActionTarget = new Action<KPIRecord, KPIRecord>((reliantKPI, resultKPI) => { Dashboard.QuotedWorks.GetQuotedWorksSalesConversion(reliantKPI, ref resultKPI); });
                        mCalculatesOwnReportStats = true;
                        ReportStatsActionTarget = new Action<KPIRecord, DateTime, DateTime, int, int, KPIFrequency, int, int>((resultKPI, startDate, endDate, clientID, vendorID, freq, groupID, suburbCategoryID) => { Dashboard.QuotedWorks.GetQuotedWorksSalesConversionReportStats(ref resultKPI, startDate, endDate, clientID, vendorID, freq, groupID, suburbCategoryID); });
                        break;

                    case KPIs.EHAKPIArrivalandCompleteCounts:
                        mStoredProcName = "prSEL_EHAKPIArrivalTimeCounts";
                        AddStandardParameters();
                        p = new SqlParameter("@ArrivalTime", SqlDbType.Int);
                        p.Value = 121;
                        mSqlParams.Add(p);
                        mHasConfig = true;
                        mIsJobTotals = false;
                        mIsReliant = true;
                        mReliantOn = KPIs.EHAKPI_EmergencyCounts;
                        break;

                    case KPIs.EHAKPI_LostJobCounts:
                    case KPIs.EHAKPI_LostJobPercentage:
                        mStoredProcName = "prSEL_EHAKPIJobCounts";
                        AddStandardParameters();
                        mHasConfig = true;
                        mIsJobTotals = true;
                        mIsReliant = false;
                        mIsActionT = false;
                        mCalculatesOwnReportStats = true;
                        ReportStatsActionTarget = new Action<KPIRecord, DateTime, DateTime, int, int, KPIFrequency, int, int>((resultKPI, startDate, endDate, clientID, vendorID, freq, groupID, suburbCategoryID) => { Dashboard.LostWorks.GetLostJobReportStats(ref resultKPI, startDate, endDate, clientID, vendorID, freq, groupID); });
                        break;
                }
            }


            private void AddStandardParameters()
            {
                SqlParameter p = new SqlParameter("@ClientID", SqlDbType.Int);
                if (mClientID == 0)
                    p.Value = System.DBNull.Value;
                else
                {
                    p.Value = mClientID;
                }
                mSqlParams.Add(p);

                p = new SqlParameter("@JobTypeGroupID", SqlDbType.Int);
                if (mGroupID == 0)
                    p.Value = System.DBNull.Value;
                else
                {
                    p.Value = mGroupID;
                }
                mSqlParams.Add(p);

                p = new SqlParameter("@SuburbCategoryID", SqlDbType.Int);
                if (mSuburbCategoryID == 0)
                    p.Value = System.DBNull.Value;
                else
                {
                    p.Value = mSuburbCategoryID;
                }
                mSqlParams.Add(p);
            }


            // Loads sql data into the dictionary - if the kpi has a configuration
            // along with query parameters, sp name, etc.

            public bool Load()
            {
                if (HasConfig)
                {
                    using (SqlConnection sqlConnection = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand reliantKPISqlComm = new SqlCommand(mStoredProcName, sqlConnection))
                        {
                            reliantKPISqlComm.Connection.Open();
                            reliantKPISqlComm.CommandType = System.Data.CommandType.StoredProcedure;

                            reliantKPISqlComm.Parameters.AddRange(mSqlParams.ToArray());
                            using (SqlDataReader reliantKPIReader = reliantKPISqlComm.ExecuteReader(CommandBehavior.CloseConnection))
                            {
                                while (reliantKPIReader.Read())
                                {
                                    if (Information.IsDBNull(reliantKPIReader["Today"]))
                                        this.Add("Today", new Nullable<decimal>());
                                    else
                                    {
                                        this.Add("Today", Conversions.ToDecimal(reliantKPIReader["Today"]));
                                    }

                                    if (Information.IsDBNull(reliantKPIReader["Yesterday"]))
                                        this.Add("Yesterday", new Nullable<decimal>());
                                    else
                                    {
                                        this.Add("Yesterday", Conversions.ToDecimal(reliantKPIReader["Yesterday"]));
                                    }

                                    if (Information.IsDBNull(reliantKPIReader["WeekToday"]))
                                        this.Add("WeekToday", new Nullable<decimal>());
                                    else
                                    {
                                        this.Add("WeekToday", Conversions.ToDecimal(reliantKPIReader["WeekToday"]));
                                    }

                                    if (Information.IsDBNull(reliantKPIReader["LastWeek"]))
                                        this.Add("LastWeek", new Nullable<decimal>());
                                    else
                                    {
                                        this.Add("LastWeek", Conversions.ToDecimal(reliantKPIReader["LastWeek"]));
                                    }

                                    if (Information.IsDBNull(reliantKPIReader["MonthToday"]))
                                        this.Add("MonthToday", new Nullable<decimal>());
                                    else
                                    {
                                        this.Add("MonthToday", Conversions.ToDecimal(reliantKPIReader["MonthToday"]));
                                    }

                                    if (Information.IsDBNull(reliantKPIReader["LastMonth"]))
                                        this.Add("LastMonth", new Nullable<decimal>());
                                    else
                                    {
                                        this.Add("LastMonth", Conversions.ToDecimal(reliantKPIReader["LastMonth"]));
                                    }

                                    if (Information.IsDBNull(reliantKPIReader["YTD"]))
                                        this.Add("YTD", new Nullable<decimal>());
                                    else
                                    {
                                        this.Add("YTD", Conversions.ToDecimal(reliantKPIReader["YTD"]));
                                    }

                                    mHasValue = true;
                                }
                            }
                        }
                    }
                }

                return mHasValue;
            }



            public static Dictionary<KPIs, KPIRecord> LoadJobCountRecords(int clientID, bool? workType, int jobTypeGroup, int suburbCategoryID)
            {
                var ret = new Dictionary<KPIs, KPIRecord>();

                using (var sqlConnection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var command = new SqlCommand("prSEL_EHAKPIJobCounts", sqlConnection))
                    {
                        command.CommandTimeout = 120;
                        command.Connection.Open();
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.Parameters.Add("@ClientID", System.Data.SqlDbType.Int);
                        command.Parameters.Add("@JobTypeGroupID", System.Data.SqlDbType.Int);
                        command.Parameters.Add("@SuburbCategoryID", System.Data.SqlDbType.Int);
                        if (clientID == 0)
                            command.Parameters["@ClientID"].Value = System.DBNull.Value;
                        else
                        {
                            command.Parameters["@ClientID"].Value = clientID;
                        }
                        if (jobTypeGroup == 0)
                            command.Parameters["@JobTypeGroupID"].Value = System.DBNull.Value;
                        else
                        {
                            command.Parameters["@JobTypeGroupID"].Value = jobTypeGroup;
                        }
                        if (suburbCategoryID == 0)
                            command.Parameters["@SuburbCategoryID"].Value = System.DBNull.Value;
                        else
                        {
                            command.Parameters["@SuburbCategoryID"].Value = suburbCategoryID;
                        }

                        using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (reader.Read())
                            {
                                var jobID = (KPIs)Conversions.ToInteger(reader["RecordID"]);
                                var record = new KPIRecord((int)jobID, clientID, workType, jobTypeGroup, suburbCategoryID);
                                record.Add("Today", Information.IsDBNull(reader["Today"]) ? 0M : Conversions.ToDecimal(reader["Today"]));
                                record.Add("Yesterday", Information.IsDBNull(reader["Yesterday"]) ? 0M : Conversions.ToDecimal(reader["Yesterday"]));
                                record.Add("WeekToday", Information.IsDBNull(reader["WeekToday"]) ? 0M : Conversions.ToDecimal(reader["WeekToday"]));
                                record.Add("LastWeek", Information.IsDBNull(reader["LastWeek"]) ? 0M : Conversions.ToDecimal(reader["LastWeek"]));
                                record.Add("MonthToday", Information.IsDBNull(reader["MonthToday"]) ? 0M : Conversions.ToDecimal(reader["MonthToday"]));
                                record.Add("LastMonth", Information.IsDBNull(reader["LastMonth"]) ? 0M : Conversions.ToDecimal(reader["LastMonth"]));
                                record.Add("YTD", Information.IsDBNull(reader["YTD"]) ? 0M : Conversions.ToDecimal(reader["YTD"]));
                                record.mHasValue = true;
                                ret.Add(jobID, record);
                            }
                        }
                    }
                }

                return ret;
            }
        }

        public partial class Dates
        {
            private DateTime mToday;
            private DateTime mYesterday;
            private DateTime mTomorrow;
            private DateTime mWeekStart;
            private DateTime mPrevWeekStart;
            private DateTime mMonthStart;
            private DateTime mPreviousMonthStart;
            private DateTime mYearStart;
            private DateTime mSelectStart;

            public Dates()
            { }

            public DateTime Today
            {
                get { return mToday; }
            }

            public DateTime Yesterday
            {
                get { return mYesterday; }
            }

            public DateTime Tomorrow
            {
                get { return mTomorrow; }
            }

            public DateTime WeekStart
            {
                get { return mWeekStart; }
            }

            public DateTime PreviousWeekStart
            {
                get { return mPrevWeekStart; }
            }

            public DateTime MonthStart
            {
                get { return mMonthStart; }
            }

            public DateTime PreviousMonthStart
            {
                get { return mPreviousMonthStart; }
            }

            public DateTime YearStart
            {
                get { return mYearStart; }
            }

            public DateTime SelectStart
            {
                get { return mSelectStart; }
            }
        }
    }
}
