using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.KPIData
{
    public class VendorPerformance
    {
        #region Properties
        private int? FilterKPIID;
        private int? FilterRatingID;
        private String JCCodeTarget;
        private String JCCodePartsTarget;
        private int OnTimeTarget;
        private DataTable VendorPerfDT;
        private int? FilterVendorID;
        private int? FilterClientID;

        private bool mIsValid = false;
        public bool IsValid
        {
            get { return mIsValid; }
        }

        public DataTable Vendors
        {
            get { return VendorPerfDT; }
        }
        #endregion
        #region Construction

        public VendorPerformance(int? kpiFilterID, int? ratingFilterID, String completionCode, int arrivalTarget, int? vendorFilterID, String completionCodeParts, int? clientFilterID)
        {
            FilterKPIID = kpiFilterID;
            FilterRatingID = ratingFilterID;
            JCCodeTarget = completionCode;
            OnTimeTarget = arrivalTarget;
            FilterVendorID = vendorFilterID;
            JCCodePartsTarget = completionCodeParts;
            FilterClientID = clientFilterID;
        }
        #endregion
        #region Methods
        public void Load()
        {
            GetRawVendorData();
            ConfigureDT();
            CalculateKPIs();

            if (FilterRatingID != null) VendorPerfDT.DefaultView.RowFilter = "Month1RatingID = " + FilterRatingID;

            VendorPerfDT.DefaultView.Sort = "Score1 DESC";
            VendorPerfDT.AcceptChanges();

            mIsValid = true;
        }

        private void GetRawVendorData()
        {
            DataSet ds = new DataSet();
            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                string fudgeTables = "SET ARITHABORT ON";
                using (SqlCommand Cmd = new SqlCommand(fudgeTables, myConnection))
                {
                    Cmd.CommandType = CommandType.Text;
                    Cmd.Connection.Open();
                    Cmd.ExecuteNonQuery();
                }
                using (SqlCommand Cmd = new SqlCommand("prSEL_EHAVendorByKPI", myConnection))
                {
                    Cmd.CommandType = CommandType.StoredProcedure;
                    if (myConnection.State != ConnectionState.Open) myConnection.Open();
                    Cmd.Parameters.AddWithValue("@ArrivalKPI", OnTimeTarget);
                    Cmd.Parameters.AddWithValue("@CompleteCode", JCCodeTarget);
                    Cmd.Parameters.AddWithValue("@CompleteCodeParts", JCCodePartsTarget);
                    
                    if (FilterVendorID != null)  Cmd.Parameters.AddWithValue("@VendorID", FilterVendorID.Value);
                    if (FilterClientID != null) Cmd.Parameters.AddWithValue("@ClientCompanyID", FilterClientID.Value);

                    using (SqlDataAdapter Sda = new SqlDataAdapter(Cmd))
                    {
                        Sda.Fill(ds);
                    }
                }
                string unFudgeTables = "SET ARITHABORT OFF";
                using (SqlCommand Cmd = new SqlCommand(unFudgeTables, myConnection))
                {
                    Cmd.CommandType = CommandType.Text;
                    if (myConnection.State != ConnectionState.Open) myConnection.Open();
                    Cmd.ExecuteNonQuery();
                }
            }
            VendorPerfDT = ds.Tables[0];
        }

        private void ConfigureDT()
        {
            VendorPerfDT.Columns.Add("Month1RatingID", typeof(int));
            VendorPerfDT.Columns.Add("Month1RatingColour", typeof(String));
            VendorPerfDT.Columns.Add("Month1RatingName", typeof(String));
            VendorPerfDT.Columns.Add("Month2RatingID", typeof(int));
            VendorPerfDT.Columns.Add("Month2RatingColour", typeof(String));
            VendorPerfDT.Columns.Add("Month2RatingName", typeof(String));
            VendorPerfDT.Columns.Add("Month3RatingID", typeof(int));
            VendorPerfDT.Columns.Add("Month3RatingColour", typeof(String));
            VendorPerfDT.Columns.Add("Month3RatingName", typeof(String));
            VendorPerfDT.Columns.Add("Score1", typeof(Decimal));
            VendorPerfDT.Columns.Add("Score2", typeof(Decimal));
            VendorPerfDT.Columns.Add("Score3", typeof(Decimal));
            VendorPerfDT.Columns.Add("Trend", typeof(int));
            VendorPerfDT.Columns.Add("JaggedWarning", typeof(bool));
        }

        private void CalculateKPIs()
        {
            VendorPerformanceTransform vendorPerf3MonthsAgo = new VendorPerformanceTransform();
            VendorPerformanceTransform vendorPerf2MonthsAgo = new VendorPerformanceTransform();
            VendorPerformanceTransform vendorPerf1MonthAgo = new VendorPerformanceTransform();
            foreach (EasyLinkGlobals.Enums.VendorKPIs kpi in Enum.GetValues(typeof(EasyLinkGlobals.Enums.VendorKPIs)))
            {
                VendorKPI kpiSettings = new VendorKPI((int)kpi);
                kpiSettings.LoadWithRatings();
                vendorPerf3MonthsAgo.LoadKPI(kpiSettings);
                vendorPerf2MonthsAgo.LoadKPI(kpiSettings);
                vendorPerf1MonthAgo.LoadKPI(kpiSettings);
            }
            vendorPerf3MonthsAgo.BuildMasterRatings();
            vendorPerf2MonthsAgo.BuildMasterRatings();
            vendorPerf1MonthAgo.BuildMasterRatings();

            foreach (DataRow row in VendorPerfDT.Rows)
            {
                Decimal? performance3MonthsAgoRaw = null;
                Decimal? performance2MonthsAgoRaw = null;
                Decimal? performance1MonthAgoRaw = null;
                foreach (EasyLinkGlobals.Enums.VendorKPIs kpi in Enum.GetValues(typeof(EasyLinkGlobals.Enums.VendorKPIs)))
                {
                    if (FilterKPIID == null || FilterKPIID.Value == 0 || FilterKPIID.Value == (int)kpi)
                    {
                        if (Convert.ToInt32(row["CountMonth1"]) == 0) performance3MonthsAgoRaw = null;
                        else performance3MonthsAgoRaw = Convert.ToDecimal(row["KPI" + (int)kpi + "Month1"]) / Convert.ToDecimal(row["CountMonth1"]);
                        if (Convert.ToInt32(row["CountMonth2"]) == 0) performance2MonthsAgoRaw = null;
                        else performance2MonthsAgoRaw = Convert.ToDecimal(row["KPI" + (int)kpi + "Month2"]) / Convert.ToDecimal(row["CountMonth2"]);
                        if (Convert.ToInt32(row["CountMonth3"]) == 0) performance1MonthAgoRaw = null;
                        else performance1MonthAgoRaw = Convert.ToDecimal(row["KPI" + (int)kpi + "Month3"]) / Convert.ToDecimal(row["CountMonth3"]);
                    }
                    vendorPerf3MonthsAgo.LoadData(kpi, performance3MonthsAgoRaw);
                    vendorPerf2MonthsAgo.LoadData(kpi, performance2MonthsAgoRaw);
                    vendorPerf1MonthAgo.LoadData(kpi, performance1MonthAgoRaw);
                    performance3MonthsAgoRaw = null;
                    performance2MonthsAgoRaw = null;
                    performance1MonthAgoRaw = null;
                }

                vendorPerf3MonthsAgo.Transform();
                TrendLine trendLine = new TrendLine();
                if (vendorPerf3MonthsAgo.IsValid)
                {
                    FillDTWithCombinedScore(vendorPerf3MonthsAgo, row, 1);
                    trendLine.AddScore(3, vendorPerf3MonthsAgo.Score);
                    row["JaggedWarning"] = vendorPerf3MonthsAgo.JaggedProfileWarning;
                }

                vendorPerf2MonthsAgo.Transform();
                if (vendorPerf2MonthsAgo.IsValid)
                {
                    FillDTWithCombinedScore(vendorPerf2MonthsAgo, row, 2);
                    trendLine.AddScore(2, vendorPerf2MonthsAgo.Score);
                }

                vendorPerf1MonthAgo.Transform();
                if (vendorPerf1MonthAgo.IsValid)
                {
                    FillDTWithCombinedScore(vendorPerf1MonthAgo, row, 3);
                    trendLine.AddScore(1, vendorPerf1MonthAgo.Score);
                }

                row["Trend"] = (int)trendLine.GetTrend();

                vendorPerf3MonthsAgo.ClearData();
                vendorPerf2MonthsAgo.ClearData();
                vendorPerf1MonthAgo.ClearData();
            }
        }

        private void FillDTWithCombinedScore(VendorPerformanceTransform kpiTransform, DataRow row, int monthID)
        {
            row["Month" + monthID + "RatingID"] = kpiTransform.Rating.ID;
            row["Month" + monthID + "RatingColour"] = kpiTransform.Rating.Colour;
            row["Month" + monthID + "RatingName"] = kpiTransform.Rating.Name;
            row["Score" + monthID] = kpiTransform.Score;
        }
        #endregion


    }
}
