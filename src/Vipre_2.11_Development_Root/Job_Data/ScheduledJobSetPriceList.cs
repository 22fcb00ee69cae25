using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using EasyLinkGlobals;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.JobData
{
    public class ScheduledJobSetPriceList
    {
        #region Get

        /// <summary>
        /// Gets the product Qty dictionary for the product Dictionary (setPriceID, Qty)
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        public static Dictionary<Int32, Int32> GetJobSetPriceProducts(int jobID)
        {
            Dictionary<Int32, Int32> SetPriceIDqtyDictionary = new Dictionary<Int32, Int32>();
            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobViewScheduledSetPriceByJobID", cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobID", jobID);

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            bool Selected = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(dr["Selected"]), false, dr["Selected"]));
                            if (Selected)
                            {
                                if (!Information.IsDBNull(dr["ID"])) SetPriceIDqtyDictionary.Add(Conversions.ToInteger(dr["ID"]), Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr["Quantity"]), 1, dr["Quantity"])));
                            }
                        }
                    }

                }
            }
            return SetPriceIDqtyDictionary;
        }

        #endregion

        #region Saves

        /// <summary>
        /// Saves the given set price ids for the job
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="tr"></param>
        /// <param name="jobID"></param>
        /// <param name="userID"></param>
        /// <param name="setPriceList"></param>
        protected internal static void SaveNew(SqlConnection cn, SqlTransaction tr, int jobID, int userID, DataTable setPriceList)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cn.State != ConnectionState.Open)
                    cmd.Connection.Open();

                if (tr != null)
                    cmd.Transaction = tr;

                cmd.CommandText = "prINS_EHAJobViewScheduledSetPrice";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@JobID", jobID);
                cmd.Parameters.AddWithValue("@InsertedByID", userID);

                var tmpPram = new SqlParameter("@SetPriceIDList", SqlDbType.Structured);
                tmpPram.Value = setPriceList;
                cmd.Parameters.Add(tmpPram);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Does the physical update to the database
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="tr"></param>
        /// <param name="jobID"></param>
        /// <param name="setPriceList"></param>
        protected internal static void Update(SqlConnection cn, SqlTransaction tr, int jobID, DataTable setPriceList)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cn.State != ConnectionState.Open)
                    cmd.Connection.Open();

                if (tr != null)
                    cmd.Transaction = tr;

                cmd.CommandText = "prUPD_EHAJobViewScheduledSetPrice";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@JobID", jobID);

                var tmpPram = new SqlParameter("@SetPriceIDQtyList", SqlDbType.Structured);
                tmpPram.Value = setPriceList;
                cmd.Parameters.Add(tmpPram);

                cmd.ExecuteNonQuery();
            }
        }

        protected internal static void Delete(SqlConnection cn, SqlTransaction tr, int jobID, DataTable setPriceList)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cn.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (tr != null)
                    cmd.Transaction = tr;

                cmd.CommandText = "prDEL_EHAJobViewScheduledSetPrice";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@JobID", jobID);

                var tmpPram = new SqlParameter("@SetPriceIDList", SqlDbType.Structured);
                tmpPram.Value = setPriceList;
                cmd.Parameters.Add(tmpPram);

                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
