using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.AdminData
{
    /// <summary>
    /// A standard note that can be included in a scheduled works quote
    /// </summary>
    public class QuoteInclusion
    {
        public int ID;
        public string ItemDescription;

        /// <summary>
        /// The inclusions of the given key list (prSEL_EHAQuoteInclusionByIDList @IDList: key list -> ID, ItemDescription)
        /// </summary>
        public static List<QuoteInclusion> GetQuoteInclusions(DataTable keyList)
        {
            var result = new List<QuoteInclusion>();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_EHAQuoteInclusionByIDList", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                var keys = new SqlParameter("@IDList", SqlDbType.Structured);
                keys.Value = keyList;
                cmd.Parameters.Add(keys);
                cn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        result.Add(new QuoteInclusion { ID = Convert.ToInt32(r["ID"]), ItemDescription = r["ItemDescription"].ToString() });
                    }
                }
            }
            return result;
        }
    }
}
