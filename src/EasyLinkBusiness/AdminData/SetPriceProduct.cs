using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.AdminData
{
    /// <summary>
    /// A product sold at a set price and cost on scheduled works quotes
    /// </summary>
    public class SetPriceProduct
    {
        public int ID;
        public string ItemDescription;
        public decimal Price;
        public decimal Cost;

        /// <summary>
        /// The products of the given foreign key list (prSEL_EHASetPriceProductByIDList @IDList: foreign key list
        /// (ID, ForeignID) -> ID, ItemDescription, Price, Cost)
        /// </summary>
        public static List<SetPriceProduct> GetSetPriceProducts(DataTable keyList)
        {
            var result = new List<SetPriceProduct>();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_EHASetPriceProductByIDList", cn))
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
                        result.Add(new SetPriceProduct
                        {
                            ID = Convert.ToInt32(r["ID"]),
                            ItemDescription = r["ItemDescription"].ToString(),
                            Price = Convert.ToDecimal(r["Price"]),
                            Cost = Convert.ToDecimal(r["Cost"])
                        });
                    }
                }
            }
            return result;
        }
    }
}
