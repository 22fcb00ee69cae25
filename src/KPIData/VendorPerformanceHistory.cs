using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using EasyLinkGlobals;
using EasyLinkBusiness;

namespace EasyLinkBusiness.KPIData
{
    public class VendorPerformanceHistory
    {
        public VendorPerformanceHistory()
        {
        }

        // - Data -

        public static DataTable GetVendorPerformance(int vendorID, int arrivalTime, string completeCode, string completeCodeParts, int? clientFilter)
        {
            DataTable vendorPerformance = LoadVendorData(vendorID, arrivalTime, completeCode, completeCodeParts, clientFilter);

            ReconfigureTable(vendorPerformance);
            ProcessPerformanceData(vendorPerformance);

            vendorPerformance.AcceptChanges();

            return vendorPerformance;
        }

        public static DataTable GetVendorPerformanceDetail(int vendorID, int year, int month, int? clientFilterValue)
        {
            DataSet ds = new DataSet();

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cm = new SqlCommand("prSEL_EHAVendorPerformanceByMonth", cn))
                {
                    cm.CommandType = CommandType.StoredProcedure;

                    cm.Parameters.AddWithValue("@VendorID", vendorID);
                    cm.Parameters.AddWithValue("@Year", year);
                    cm.Parameters.AddWithValue("@Month", month);

                    if (clientFilterValue.HasValue)
                        cm.Parameters.AddWithValue("@ClientCompanyID", clientFilterValue.Value);

                    cm.Connection.Open();

                    using (SqlDataAdapter da = new SqlDataAdapter(cm))
                        da.Fill(ds);
                }
            }

            return ds.Tables[0];
        }

        private static DataTable LoadVendorData(int vendorID, int arrivalTime, string completeCode, string completeCodeParts, int? clientFilterData)
        {
            DataSet ds = new DataSet();

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cm = new SqlCommand("prSEL_EHAVendorPerformance", cn))
                {
                    cm.CommandType = CommandType.StoredProcedure;

                    cm.Parameters.AddWithValue("@VendorID", vendorID);
                    cm.Parameters.AddWithValue("@ArrivalKPI", arrivalTime);
                    cm.Parameters.AddWithValue("@CompleteCode", completeCode);
                    cm.Parameters.AddWithValue("@CompleteCodeParts", completeCodeParts);
                    
                    if (clientFilterData.HasValue)
                        cm.Parameters.AddWithValue("@ClientCompanyID", clientFilterData.Value);

                    cm.Connection.Open();

                    using (SqlDataAdapter da = new SqlDataAdapter(cm))
                        da.Fill(ds);
                }
            }

            return ds.Tables[0];
        }

        private static void ReconfigureTable(DataTable dt)
        {
            dt.Columns.Add("KPI1RatingID", typeof(int));
            dt.Columns.Add("KPI1RatingColour", typeof(string));
            dt.Columns.Add("KPI1RatingName", typeof(string));

            dt.Columns.Add("KPI2RatingID", typeof(int));
            dt.Columns.Add("KPI2RatingColour", typeof(string));
            dt.Columns.Add("KPI2RatingName", typeof(string));

            dt.Columns.Add("OverallRatingID", typeof(int));
            dt.Columns.Add("OverallRatingColour", typeof(string));
            dt.Columns.Add("OverallRatingName", typeof(string));
        }

        private static void ProcessPerformanceData(DataTable dt)
        {
            VendorPerformanceTransform vpt = new VendorPerformanceTransform();

            foreach (EasyLinkGlobals.Enums.VendorKPIs k in Enum.GetValues(typeof(EasyLinkGlobals.Enums.VendorKPIs)))
            {
                VendorKPI vendorKPI = new VendorKPI((int)k);
                vendorKPI.LoadWithRatings();
                vpt.LoadKPI(vendorKPI);
            }

            vpt.BuildMasterRatings();

            foreach (DataRow row in dt.Rows)
            {
                vpt.LoadData(EasyLinkGlobals.Enums.VendorKPIs.ArrivalTime, Convert.ToDecimal(row["ArrivalRate"]));
                vpt.LoadData(EasyLinkGlobals.Enums.VendorKPIs.FirstFullRepairTime, Convert.ToDecimal(row["FullRepairRate"]));

                vpt.Transform();

                if (vpt.IsValid)
                {
                    AddScoresToVendorRow(row, vpt);
                }

                vpt.ClearData();
            }
        }

        private static void AddScoresToVendorRow(DataRow vendor, VendorPerformanceTransform transform)
        {
            vendor["KPI1RatingID"] = transform.IndividualKPIScores[EasyLinkGlobals.Enums.VendorKPIs.ArrivalTime].Rating.ID;
            vendor["KPI1RatingColour"] = transform.IndividualKPIScores[EasyLinkGlobals.Enums.VendorKPIs.ArrivalTime].Rating.Colour;
            vendor["KPI1RatingName"] = transform.IndividualKPIScores[EasyLinkGlobals.Enums.VendorKPIs.ArrivalTime].Rating.Name;

            vendor["KPI2RatingID"] = transform.IndividualKPIScores[EasyLinkGlobals.Enums.VendorKPIs.FirstFullRepairTime].Rating.ID;
            vendor["KPI2RatingColour"] = transform.IndividualKPIScores[EasyLinkGlobals.Enums.VendorKPIs.FirstFullRepairTime].Rating.Colour;
            vendor["KPI2RatingName"] = transform.IndividualKPIScores[EasyLinkGlobals.Enums.VendorKPIs.FirstFullRepairTime].Rating.Name;

            vendor["OverallRatingID"] = transform.Rating.ID;
            vendor["OverallRatingColour"] = transform.Rating.Colour;
            vendor["OverallRatingName"] = transform.Rating.Name;
        }
    }

    // - class for calcs -

    public class VendorPerformanceTransform
    {
        private Dictionary<EasyLinkGlobals.Enums.VendorKPIs, VendorKPI> mKPILookup;

        private ExpandedKPIRatingsRange mRating;

        private Dictionary<EasyLinkGlobals.Enums.VendorKPIs, decimal?> mData;

        private decimal mScore;
        private bool mValid;

        private List<ExpandedKPIRatingsRange> mOverallRatings;
        private Dictionary<EasyLinkGlobals.Enums.VendorKPIs, KPIWeightedAverage> mKPIScores;

        private bool mRedWarning;

        protected internal bool IsValid
        {
            get { return mValid; }
        }

        protected internal Decimal Score
        {
            get { return mScore; }
        }

        protected internal ExpandedKPIRatingsRange Rating
        {
            get { return mRating; }
        }

        protected internal Dictionary<EasyLinkGlobals.Enums.VendorKPIs, KPIWeightedAverage> IndividualKPIScores
        {
            get { return mKPIScores; }
        }

        protected internal bool JaggedProfileWarning
        {
            get { return mRedWarning; }
        }

        protected internal VendorPerformanceTransform()
        {
            mKPILookup = new Dictionary<EasyLinkGlobals.Enums.VendorKPIs, VendorKPI>();
            mData = new Dictionary<EasyLinkGlobals.Enums.VendorKPIs, decimal?>();
            mOverallRatings = new List<ExpandedKPIRatingsRange>();
            mValid = false;
            mRedWarning = false;
        }

        protected internal void LoadKPI(VendorKPI vendorKPI)
        {
            mKPILookup.Add((EasyLinkGlobals.Enums.VendorKPIs)vendorKPI.ID, vendorKPI);
        }

        protected internal void BuildMasterRatings()
        {
            decimal folds = new decimal(mKPILookup[EasyLinkGlobals.Enums.VendorKPIs.ArrivalTime].Ratings.Count);
            decimal valuePerFold = (Decimal)1 / folds;

            decimal curValue = 1;

            foreach (ExpandedKPIRatingsRange r in mKPILookup[EasyLinkGlobals.Enums.VendorKPIs.ArrivalTime].Ratings)
            {
                ExpandedKPIRatingsRange masterRating = new ExpandedKPIRatingsRange();

                masterRating.ID = r.ID;
                masterRating.Name = r.Name;
                masterRating.Colour = r.Colour;
                masterRating.IsPercentage = true;
                masterRating.RangeStart = curValue - valuePerFold;
                masterRating.RangeEnd = curValue;

                curValue = curValue - valuePerFold;

                mOverallRatings.Add(masterRating);
            }
        }

        protected internal void LoadData(EasyLinkGlobals.Enums.VendorKPIs kpiID, decimal? value)
        {
            mData.Add(kpiID, value);
        }

        protected internal void Transform()
        {
            mKPIScores = new Dictionary<EasyLinkGlobals.Enums.VendorKPIs, KPIWeightedAverage>();

            #region - 1. - matching the value to the KPI ratings

            foreach (EasyLinkGlobals.Enums.VendorKPIs kpiID in mKPILookup.Keys)
            {
                KPIWeightedAverage w = mKPILookup[kpiID].GetWeightedAverage(mData[kpiID]);
                mKPIScores.Add(kpiID, w);

                if (w.Score != null)
                {
                    if (w.Score < mKPILookup[kpiID].LowestRatingScoreThreshold)
                        mRedWarning = true;
                }
            }

            #endregion

            #region - 2. - overall weighted average

            decimal totalWeighting = 0;
            decimal totalScore = 0;

            foreach (KPIWeightedAverage w in mKPIScores.Values)
            {
                if (w.Score != null)
                {
                    totalWeighting = totalWeighting + w.Weight;
                    totalScore = totalScore + (decimal)w.Score;
                }
            }

            // this would occur if no KPI had a score
            if (totalWeighting == 0)
            {
                mValid = false;
                return;
            }
            
            totalScore = totalScore / totalWeighting;
            mScore = totalScore;

            // - 3. -

            mRating = mOverallRatings.Find(x => mScore >= x.RangeStart && mScore <= x.RangeEnd);

            if (mRating == null)
                mValid = false;
            else
                mValid = true;

            #endregion
        }

        protected internal void ClearData()
        {
            mData.Clear();
            mValid = false;
            mScore = 0;
            mRating = null;
            mRedWarning = false;
        }
    }
}
