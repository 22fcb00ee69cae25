using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.VisualBasic;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;

namespace EasyLinkBusiness.KPIData
{
    public class IncidentRate
    {
        #region Private Attributes

        List<IncidentRateValue> mValues;
        int mUserID;
        int mClientID;

        #endregion Private Attributes

        #region Constructors

        public IncidentRate(int userID, int clientID)
        {
            mValues = new List<IncidentRateValue>();
            mUserID = userID;
            mClientID = clientID;
        }
        #endregion Constructors

        #region Public Attributes
        public class IncidentRateValue
        {
            int mYear;
            int mQtr;
            int mMonth;
            int mJobCount;
            int mNewMembers;

            public int Year
            {
                get { return mYear; }
                set { mYear = value; }
            }
            public int Quarter
            {
                get { return mQtr; }
                set { mQtr = value; }
            }
            public int Month
            {
                get { return mMonth; }
                set { mMonth = value; }
            }
            public int JobCount
            {
                get { return mJobCount; }
                set { mJobCount = value; }
            }
            public int NewMemberCount
            {
                get { return mNewMembers; }
                set { mNewMembers = value; }
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public IncidentRateValue()
            {
                mMonth = 0;
                mYear = 0;
                mQtr = 0;
                mNewMembers = 0;
                mJobCount = 0;
            }

            public static DataTable GetParamSchema()
            {
                DataTable schema = new DataTable();

                schema.Columns.Add(new DataColumn("IncidentYear", typeof(int)));
                schema.Columns.Add(new DataColumn("IncidentQuarter", typeof(int)));
                schema.Columns.Add(new DataColumn("IncidentMonth", typeof(int)));
                schema.Columns.Add(new DataColumn("JobCount", typeof(int)));
                schema.Columns.Add(new DataColumn("NewMemberCount", typeof(int)));

                return schema;
            }
        }
        #endregion Public Attributes

        #region Methods
        public int BuildReportData(DateTime startDate, DateTime endDate)
        {
            //Each record is unique by the Year/Month.  Basically, this report returns a grid for each month between the start/end dates
                
            //GET GRID data from DTUTIL data...
            mValues = GetJobCounts(startDate, endDate);
            
            //GET all the count of New Member for Month data...
            List<IncidentRateValue> memberCounts = GetMemberCounts(startDate, endDate);

            //Merge the lists (in case no incidents or no new members for this month); mValues is already set
            MergeCountLists(memberCounts);

            //Create the Paramater DataTable;
            DataTable rateDataParams = GetIncidentRateParam(mValues);

            //Save the incident rate Data
            int headerID = SaveIncidentRateData(rateDataParams);

            return headerID;
        }
        private List<IncidentRateValue> GetJobCounts(DateTime startDate, DateTime endDate)
        {
            //Populate GRID data from DTUTIL data...
            List<IncidentRateValue> values = new List<IncidentRateValue>();

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobCountByMonth", cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;

                    //Params 
                    cmd.Parameters.AddWithValue("@FromDate", startDate);
                    cmd.Parameters.AddWithValue("@ToDate", endDate);
                    if (mClientID != 0) cmd.Parameters.AddWithValue("@ClientID", mClientID);

                    using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdr.Read())
                        {
                            IncidentRateValue val = new IncidentRateValue();

                            val.Year = Convert.ToInt32(rdr["InYear"]);
                            val.Month = Convert.ToInt32(rdr["InMonth"]);
                            val.Quarter = Convert.ToInt32(rdr["InQuarter"]);
                            val.JobCount = Convert.ToInt32(rdr["JobCount"]);
                            values.Add(val);
                        }
                    }
                }
            }
            return values;
        }
        private List<IncidentRateValue> GetMemberCounts(DateTime startDate, DateTime endDate)
        {
            //Do a grid type query, even though we require the start/end dates.  In case there are months in 
            // the range with no new members.
            
            List<IncidentRateValue> memberCount = new List<IncidentRateValue>();
            DateTime adjustedEndDate = DateTime.Now;

            // Calculate a adjusted end date that is 12:00am in the morning for the next DAY...
            adjustedEndDate = DateAndTime.DateAdd(DateInterval.Day, 1, endDate);

            using (EasyBuildClientEntities ctx = new DataAccess.UnitOfWorkMC().context<EasyBuildClientEntities>())
            {
                var data1 = (from M in ctx.MemberProduct where
                             (M.Member.ClientCompanyID == this.mClientID) &&
                             (M.JoinDate.HasValue) && (M.JoinDate >= startDate) && (M.JoinDate < adjustedEndDate) && M.IsDeleted == false
                             select new { Month = M.JoinDate.Value.Month, Year = M.JoinDate.Value.Year }).ToList();
                var grouped0 = (from Agg in data1 select new {  Agg.Month, Year=Agg.Year, Quarter = ((Agg.Month - 1) / 3) + 1}).ToList();
                var grouped = (from Agg in grouped0 group Agg by new { Month = Agg.Month , Quarter = Agg.Quarter, Year = Agg.Year} into G select new { G.Key.Month, G.Key.Quarter, G.Key.Year, count = (from Agg in G select Agg).Count() }).ToList();


                //1. From created using JoinDate
                foreach (var v in grouped)
                {
                    IncidentRateValue irv = new IncidentRateValue();

                    irv.Year = v.Year;
                    irv.Month = v.Month;
                    irv.Quarter = v.Quarter;
                    irv.NewMemberCount = v.count;

                    memberCount.Add(irv);
                }

                //2. From Renewal using CreateDate
                var data2 = (from _mr in ctx.MemberRenewal
                             where (_mr.Member.ClientCompanyID == this.mClientID &&
                             _mr.InsertedDate >= startDate && //don't convert - it's already a date
                             _mr.InsertedDate < adjustedEndDate &&
                             _mr.IsDeleted == false)
                             select new { Month = _mr.InsertedDate.Month, Year = _mr.InsertedDate.Year }).ToList();
                var grouped2 = (from Agg in data2 select new { Agg.Month, Agg.Year, Quarter = ((Agg.Month - 1) / 3) + 1}).ToList();
                var grouped2_2 = (from Agg in grouped2 group Agg by new { Month = Agg.Month, Quarter = Agg.Quarter, Year = Agg.Year } into G select new { G.Key.Month, G.Key.Quarter, G.Key.Year, count = (from Agg in G select Agg).Count() }).ToList();
                
                //*** Add them all
                foreach (var v in grouped2_2)
                {
                    IncidentRateValue renRate = memberCount.Find(irv => irv.Year == v.Year && irv.Month == v.Month);
                    if (renRate == null)
                    {
                        IncidentRateValue irv = new IncidentRateValue();

                        irv.Year = v.Year;
                        irv.Month = v.Month;
                        irv.Quarter = v.Quarter;
                        irv.NewMemberCount = v.count;

                        memberCount.Add(irv);
                    }
                    else
                    {

                        renRate.NewMemberCount = renRate.NewMemberCount + v.count;
                    }
                }
            }
            return memberCount;
        }
        private void MergeCountLists(List<IncidentRateValue> memberCounts)
        {
            //Loop once and copy the NewMemberCount
            foreach (IncidentRateValue v in mValues)
            {
                IncidentRateValue rate = memberCounts.Find(x => x.Year == v.Year && x.Month == v.Month);

                if (rate != null)
                {
                    v.NewMemberCount = rate.NewMemberCount;
                }
            }

            //Then loop once and ADD all the situations where members were added, but no jobs occured
            foreach (IncidentRateValue v in memberCounts)
            {
                IncidentRateValue rate = mValues.Find(x => x.Year == v.Year && x.Month == v.Month);

                if (rate == null)
                {
                    IncidentRateValue val = new IncidentRateValue();

                    val.Year = v.Year;
                    val.Month = v.Month;
                    val.Quarter = v.Quarter;
                    val.NewMemberCount = v.NewMemberCount;

                    mValues.Add(val);
                }
            }
        }
        private int SaveIncidentRateData(DataTable @params)
        {
            int headerID = 0;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        //Create the Headr
                        headerID = this.CreateIncidentReportHeader(cn, tr);

                        //Create the Detail
                        CreateIncidentReportDetail(cn, tr, headerID, @params);

                        tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        tr.Rollback();

                        throw new EasyLinkException("Error creating Incident Rate Report Data : " + ex.Message,ex);
                    }
                }

            }
            return headerID;
        }
        private int CreateIncidentReportHeader(SqlConnection cn, SqlTransaction tr)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                if (tr != null) cmd.Transaction = tr;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prINS_EHAIncidentRateReportHeader";

                //Params
                SqlParameter paramID = new SqlParameter("@HeaderID", SqlDbType.Int);
                paramID.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(paramID);

                cmd.Parameters.AddWithValue("@ClientCompanyID", mClientID);
                cmd.Parameters.AddWithValue("@InsertedByID", mUserID);

                cmd.ExecuteNonQuery();

                return Convert.ToInt32(paramID.Value);
            }
        }
        private void CreateIncidentReportDetail(SqlConnection cn, SqlTransaction tr, int headerID, DataTable data)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                if (tr != null) cmd.Transaction = tr;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prINS_EHAIncidentRateReportDetail";

                //Params
                SqlParameter paradDetails = new SqlParameter("@IncidentRateValues", SqlDbType.Structured);
                paradDetails.Value = data;
                cmd.Parameters.Add(paradDetails);

                cmd.Parameters.AddWithValue("@HeaderID", headerID);

                cmd.ExecuteNonQuery();

            }
        }
        public static void CleanUp(int headerID)
        {
            //Deletes the Incident Rate Report data...
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        DeleteDetailData(cn, tr, headerID);

                        tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        tr.Rollback();

                        throw new EasyLinkException("Error cleaning up Incident Rate Report : " + ex.Message,ex);
                    }
                }

            }
        }
        public static DataTable GetIncidentRateParam(List<IncidentRateValue> values)
        {
            //From p_IncidentRateValues
            DataTable rateDataParams = IncidentRateValue.GetParamSchema();

            foreach (IncidentRateValue v in values)
            {
                DataRow newRow = rateDataParams.NewRow();

                newRow["IncidentYear"] = v.Year;
                newRow["IncidentMonth"] = v.Month;
                newRow["IncidentQuarter"] = v.Quarter;
                newRow["JobCount"] = v.JobCount;
                newRow["NewMemberCount"] = v.NewMemberCount;

                rateDataParams.Rows.Add(newRow);
            }

            rateDataParams.AcceptChanges();

            return rateDataParams;
        }
        private static void DeleteDetailData(SqlConnection cn, SqlTransaction tr, int headerID)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                if (tr != null) cmd.Transaction = tr;

                cmd.CommandText = "prDEL_EHAIncidentRateReportDetail";
                cmd.CommandType = CommandType.StoredProcedure;

                //Parameters
                cmd.Parameters.AddWithValue("@HeaderID", headerID);

                cmd.ExecuteNonQuery();
            }
        }
        #endregion Methods
    }
}
