using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.KPIData
{
    /// <summary>
    /// A vendor KPI with its weighting and rating ranges (best rating first)
    /// </summary>
    public class VendorKPI
    {
        private int mID;
        private decimal mWeight;
        private bool mInverted;
        private decimal mLowestRatingScoreThreshold;
        private List<ExpandedKPIRatingsRange> mRatings = new List<ExpandedKPIRatingsRange>();

        public VendorKPI(int id)
        {
            mID = id;
        }

        public int ID
        {
            get { return mID; }
        }

        public decimal Weight
        {
            get { return mWeight; }
        }

        public decimal LowestRatingScoreThreshold
        {
            get { return mLowestRatingScoreThreshold; }
        }

        public List<ExpandedKPIRatingsRange> Ratings
        {
            get { return mRatings; }
        }

        /// <summary>
        /// Loads the KPI (prSEL_MenuEHAVendorKPI @ID) and its ratings (prSEL_EHAVendorKPIRating @KPIID)
        /// </summary>
        public void LoadWithRatings()
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAVendorKPI", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ID", mID);
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        if (r.Read())
                        {
                            mWeight = r["Weight"] == DBNull.Value ? 1 : Convert.ToDecimal(r["Weight"]);
                            mInverted = r["InvertTarget"] != DBNull.Value && Convert.ToBoolean(r["InvertTarget"]);
                            mLowestRatingScoreThreshold = r["LowestRatingScoreThreshold"] == DBNull.Value ? 0 : Convert.ToDecimal(r["LowestRatingScoreThreshold"]);
                        }
                    }
                }

                mRatings.Clear();
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAVendorKPIRating", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@KPIID", mID);
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            mRatings.Add(new ExpandedKPIRatingsRange
                            {
                                ID = Convert.ToInt32(r["ID"]),
                                Name = r["Name"].ToString(),
                                Colour = r["Colour"].ToString(),
                                RangeStart = Convert.ToDecimal(r["RangeStart"]),
                                RangeEnd = Convert.ToDecimal(r["RangeEnd"]),
                                IsPercentage = Convert.ToBoolean(r["IsPercentage"])
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The rating the value falls in, and its score: the middle of the rating's share of 0..1
        /// (the best rating gets the top share) times the weight of the KPI. No value gives no score.
        /// </summary>
        public KPIWeightedAverage GetWeightedAverage(decimal? value)
        {
            var result = new KPIWeightedAverage { Weight = mWeight, IsInverted = mInverted };
            if (!value.HasValue || mRatings.Count == 0) return result;

            int index = mRatings.FindIndex(x => value.Value >= x.RangeStart && value.Value <= x.RangeEnd);
            if (index < 0) return result;

            decimal folds = mRatings.Count;
            result.Rating = mRatings[index];
            result.Score = mWeight * (folds - index - 0.5m) / folds;
            return result;
        }
    }

    /// <summary>
    /// One rating band of a KPI
    /// </summary>
    public class ExpandedKPIRatingsRange
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Colour { get; set; }
        public decimal RangeStart { get; set; }
        public decimal RangeEnd { get; set; }
        public bool IsPercentage { get; set; }
    }
}
