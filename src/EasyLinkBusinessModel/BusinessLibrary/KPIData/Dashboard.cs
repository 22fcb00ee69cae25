using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.KPI;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        public partial class Dates
        {
            public void Load()
            {
                using (SqlConnection lConn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand lCmd = new SqlCommand("prSEL_EHAKPIImportantDates", lConn))
                    {
                        lCmd.CommandTimeout = 120;
                        lCmd.Connection.Open();
                        lCmd.CommandType = CommandType.StoredProcedure;
                        
                        SqlParameter paramToday = new SqlParameter("@Today", SqlDbType.Date);
                        paramToday.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramToday);

                        SqlParameter paramYesterday = new SqlParameter("@Yesterday", SqlDbType.Date);
                        paramYesterday.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramYesterday);

                        SqlParameter paramTomorrow = new SqlParameter("@Tomorrow", SqlDbType.Date);
                        paramTomorrow.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramTomorrow);

                        SqlParameter paramWeekStart = new SqlParameter("@WeekStart", SqlDbType.Date);
                        paramWeekStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramWeekStart);

                        SqlParameter paramPreviousWeekStart = new SqlParameter("@PreviousWeekStart", SqlDbType.Date);
                        paramPreviousWeekStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramPreviousWeekStart);

                        SqlParameter paramMonthStart = new SqlParameter("@MonthStart", SqlDbType.Date);
                        paramMonthStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramMonthStart);

                        SqlParameter paramPreviousMonthStart = new SqlParameter("@PreviousMonthStart", SqlDbType.Date);
                        paramPreviousMonthStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramPreviousMonthStart);

                        SqlParameter paramYearStart = new SqlParameter("@YearStart", SqlDbType.Date);
                        paramYearStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramYearStart);

                        lCmd.ExecuteNonQuery();

                        mToday = Conversions.ToDate(paramToday.Value);
                        mYesterday = Conversions.ToDate(paramYesterday.Value);
                        mTomorrow = Conversions.ToDate(paramTomorrow.Value);
                        mWeekStart = Conversions.ToDate(paramWeekStart.Value);
                        mPrevWeekStart = Conversions.ToDate(paramPreviousWeekStart.Value);
                        mMonthStart = Conversions.ToDate(paramMonthStart.Value);
                        mPreviousMonthStart = Conversions.ToDate(paramPreviousMonthStart.Value);
                        mYearStart = Conversions.ToDate(paramYearStart.Value);

                        //need 3 months historical majority of time
                        mSelectStart = mYearStart.AddMonths(-3);
                    }
                }
            }

            public Dictionary<int, string> GetHeaders()
            {
                Dictionary<int, string> lHeaderRow = new Dictionary<int, string>();

                lHeaderRow.Add(3, Today.ToString("ddd") + " " + Today.ToString("d MMM yy"));
                lHeaderRow.Add(4, Yesterday.ToString("ddd") + " " + Yesterday.ToString("d MMM yy"));
                lHeaderRow.Add(5, ("WE " + DateAndTime.DateAdd(DateInterval.Day, 6d, WeekStart).ToString("d MMM yy")));
                lHeaderRow.Add(6, ("WE " + DateAndTime.DateAdd(DateInterval.Day, 6d, PreviousWeekStart).ToString("d MMM yy")));
                lHeaderRow.Add(7, MonthStart.ToString("MMMM") + " " + MonthStart.ToString("yyyy"));
                lHeaderRow.Add(8, PreviousMonthStart.ToString("MMMM") + " " + PreviousMonthStart.ToString("yyyy"));
                lHeaderRow.Add(9, "FY " + DateAndTime.DateAdd(DateInterval.Year, 1d, YearStart).ToString("yyyy"));
                
                return lHeaderRow;
            }
        }

        public class RenewalSummaryDates
        {
            public RenewalSummaryDates() { }
            public DateTime ClosedRenewalStartDate { get { return mClosedRenewalStartDate; } }
            public DateTime FinancialYearStartDate { get { return mFinancialYearStartDate; } }
            public DateTime OpenRenewalMonth1StartDate { get { return mOpenRenewalMonth1StartDate; } }
            public DateTime OpenRenewalMonth2StartDate { get { return mOpenRenewalMonth2StartDate; } }
            public DateTime CurrentMonthStartDate { get { return mCurrentMonthStartDate; } }

            private DateTime mClosedRenewalStartDate;
            private DateTime mFinancialYearStartDate;
            private DateTime mOpenRenewalMonth1StartDate;
            private DateTime mOpenRenewalMonth2StartDate;
            private DateTime mCurrentMonthStartDate;

            public void Load()
            {
                using (SqlConnection lConn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand lCmd = new SqlCommand("prSEL_EHAKPIImportantDates", lConn))
                    {
                        lCmd.CommandTimeout = 120;
                        lCmd.Connection.Open();
                        lCmd.CommandType = CommandType.StoredProcedure;

                        SqlParameter paramToday = new SqlParameter("@Today", SqlDbType.Date);
                        paramToday.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramToday);

                        SqlParameter paramYesterday = new SqlParameter("@Yesterday", SqlDbType.Date);
                        paramYesterday.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramYesterday);

                        SqlParameter paramTomorrow = new SqlParameter("@Tomorrow", SqlDbType.Date);
                        paramTomorrow.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramTomorrow);

                        SqlParameter paramWeekStart = new SqlParameter("@WeekStart", SqlDbType.Date);
                        paramWeekStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramWeekStart);

                        SqlParameter paramPreviousWeekStart = new SqlParameter("@PreviousWeekStart", SqlDbType.Date);
                        paramPreviousWeekStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramPreviousWeekStart);

                        SqlParameter paramMonthStart = new SqlParameter("@MonthStart", SqlDbType.Date);
                        paramMonthStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramMonthStart);

                        SqlParameter paramPreviousMonthStart = new SqlParameter("@PreviousMonthStart", SqlDbType.Date);
                        paramPreviousMonthStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramPreviousMonthStart);

                        SqlParameter paramYearStart = new SqlParameter("@YearStart", SqlDbType.Date);
                        paramYearStart.Direction = ParameterDirection.Output;
                        lCmd.Parameters.Add(paramYearStart);

                        lCmd.ExecuteNonQuery();

                        mFinancialYearStartDate = Conversions.ToDate(paramYearStart.Value);
                        mCurrentMonthStartDate = new DateTime(Conversions.ToDate(paramToday.Value).Year, Conversions.ToDate(paramToday.Value).Month, 1);
                        mClosedRenewalStartDate = mCurrentMonthStartDate.AddMonths(-3);

                        //closed renewal start before the financial year start:
                        //financial year needs to shift back 1 financial year
                        if (DateTime.Compare(mClosedRenewalStartDate, mFinancialYearStartDate) < 0)
                            mFinancialYearStartDate = new DateTime(mClosedRenewalStartDate.AddYears(-1).Year, mFinancialYearStartDate.Month, mFinancialYearStartDate.Day);

                        mOpenRenewalMonth1StartDate = mCurrentMonthStartDate.AddMonths(-2);
                        mOpenRenewalMonth2StartDate = mCurrentMonthStartDate.AddMonths(-1);
                    }
                }
            }

            public Dictionary<int, string> GetHeaders()
            {
                Dictionary<int, string> lHeaderRow = new Dictionary<int, string>();

                lHeaderRow.Add(3, mClosedRenewalStartDate.ToString("MMMM yyyy"));
                lHeaderRow.Add(4, "Closed FY " + mFinancialYearStartDate.ToString("yyyy"));
                lHeaderRow.Add(5, mOpenRenewalMonth1StartDate.ToString("MMMM yyyy"));
                lHeaderRow.Add(6, mOpenRenewalMonth2StartDate.ToString("MMMM yyyy"));
                lHeaderRow.Add(7, mCurrentMonthStartDate.ToString("MMMM yyyy"));
                lHeaderRow.Add(8, "Open Total");

                return lHeaderRow;
            }
        }

        public class ForecastDates
        {
            private DateTime mWeekEnd;
            private DateTime mNextWeekEnd;
            private DateTime mMonthEnd;
            private DateTime mNextMonthEnd;
            private DateTime mFinalMonthEnd;
            private DateTime mSelectStart;

            public ForecastDates() { }

            public DateTime SelectStart { get { return mSelectStart; } }
            public DateTime WeekEnd { get { return mWeekEnd; } }
            public DateTime NextWeekEnd { get { return mNextWeekEnd; } }
            public DateTime MonthEnd { get { return mMonthEnd; } }
            public DateTime NextMonthEnd { get { return mNextMonthEnd; } }
            public DateTime FinalMonthEnd { get { return mFinalMonthEnd; } }

            public void Load()
            {
                DateTime lStartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                mSelectStart = lStartDate;

                mWeekEnd = EasyLinkGlobals.Functions.GetNext(DayOfWeek.Sunday, lStartDate).AddDays(1);
                mNextWeekEnd = EasyLinkGlobals.Functions.GetNext(DayOfWeek.Sunday, lStartDate.AddDays(7)).AddDays(1);

                //get end of month for next 3 calendar months
                mMonthEnd = new DateTime(lStartDate.Year, lStartDate.Month, DateTime.DaysInMonth(lStartDate.Year, lStartDate.Month)).AddDays(1);
                lStartDate = lStartDate.AddMonths(1);
                mNextMonthEnd = new DateTime(lStartDate.Year, lStartDate.Month, DateTime.DaysInMonth(lStartDate.Year, lStartDate.Month)).AddDays(1);
                lStartDate = lStartDate.AddMonths(1);
                mFinalMonthEnd = new DateTime(lStartDate.Year, lStartDate.Month, DateTime.DaysInMonth(lStartDate.Year, lStartDate.Month)).AddDays(1);
            }

            public Dictionary<int, string> GetHeaders()
            {
                Dictionary<int, string> lHeaderRow = new Dictionary<int, string>();

                lHeaderRow.Add(3, "1 Week");
                lHeaderRow.Add(4, "2 Weeks");
                lHeaderRow.Add(5, mMonthEnd.AddDays(-1).ToString("MMMM yyyy"));
                lHeaderRow.Add(6, mNextMonthEnd.AddDays(-1).ToString("MMMM yyyy"));
                lHeaderRow.Add(7, mFinalMonthEnd.AddDays(-1).ToString("MMMM yyyy"));

                return lHeaderRow;
            }
        }

        private class IncidentRate
        {
            public IncidentRate() { }

            public static int GetIncidentRate(Dashboard.KPIRecord dispatch, ref Dashboard.KPIRecord incidentRate)
            {
                Dates dates = new Dates();
                dates.Load();

                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    KPIRepository repository = new KPIRepository(uow);

                    var incidentStart = dates.YearStart.AddMonths(-1);

                    var bags = repository.GetIncidentRateBaseQuery(dispatch.ClientCompanyID);
                    var rbags = repository.GetIncidentRateBaseQueryRenewals(dispatch.ClientCompanyID);

                    var firstPart = bags.Where(M => M.JoinDate.Value >= incidentStart && M.JoinDate.Value < dates.Tomorrow).Select(x => x.JoinDate.Value).ToList();
                    firstPart.AddRange(rbags.Where(mr => mr.InsertedDate >= incidentStart && mr.InsertedDate < dates.Tomorrow).Select(x => x.InsertedDate).ToList());

                    Dashboard.CalculateMetrics(firstPart, ref incidentRate, dispatch, true);

                    incidentRate.IsReliant = false;
                    incidentRate.HasValues = true;
                }

                return 1;
            }
        }

        private partial class QuotedWorks
        {
            public QuotedWorks() { }

            public static int GetQuotedWorksSalesConversion(Dashboard.KPIRecord dispatch, ref Dashboard.KPIRecord SalesConversionRate)
            {

                Dates dates = new Dates();
                dates.Load();

                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {

                    KPIRepository repository = new KPIRepository(uow);

                    var incidentStart = dates.YearStart.AddMonths(-1);

                    var jobviews = repository.GetQuotedWorksSalesConversionBaseQuery(dispatch.ClientCompanyID, dispatch.GroupID, dispatch.SuburbCategoryID);

                    var firstPart = jobviews.Where(JV => JV.JRCVD_DateTime.HasValue && JV.JRCVD_DateTime.Value >= incidentStart && JV.JRCVD_DateTime.Value < dates.Tomorrow).Select(x => x.JRCVD_DateTime.Value).ToList();

                    Dashboard.CalculateMetrics(firstPart, ref SalesConversionRate, dispatch, false);

                    SalesConversionRate.IsReliant = false;
                    SalesConversionRate.HasValues = true;
                }

                return 1;
            }
        }
    }
}
