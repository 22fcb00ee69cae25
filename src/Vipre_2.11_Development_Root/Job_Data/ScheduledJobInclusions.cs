using System;
using System.Data;
using EasyLinkBusiness;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.JobData
{
    public class ScheduledJobInclusions
    {
        #region Get

        public static DataTable GetJobInclusionsDT(int jobID)
        {
            DataSet dataSet = new DataSet();
            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobViewScheduledInclusionByJobID", cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobID", jobID);

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(dataSet);
                    }
                }
            }
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Gets the inclusion ids Selected for the specified jobID
        /// </summary>
        public static System.Collections.Generic.List<Int32> GetJobInclusions(int jobID)
        {
            System.Collections.Generic.List<Int32> InclusionIDList = new System.Collections.Generic.List<Int32>();
            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobViewScheduledInclusionByJobID", cn))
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
                                if (!Information.IsDBNull(dr["ID"]))
                                    InclusionIDList.Add(Conversions.ToInteger(dr["ID"]));
                            }
                        }
                    }
                }
            }
            return InclusionIDList;
        }

        #endregion

        #region Daos (or Saves)

        /// <summary>
        /// Saves the given inclusion ids for the job
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="tr"></param>
        /// <param name="jobID"></param>
        /// <param name="userID"></param>
        /// <param name="inclusionNotesList"></param>
        protected internal static void SaveNew(SqlConnection cn, SqlTransaction tr, int jobID, int userID, DataTable inclusionNotesList)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cn.State != ConnectionState.Open)
                    cmd.Connection.Open();

                if (tr != null)
                    cmd.Transaction = tr;

                cmd.CommandText = "prINS_EHAJobViewScheduledInclusion";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@JobID", jobID);
                cmd.Parameters.AddWithValue("@InsertedByID", userID);

                var tmpPram = new SqlParameter("@InclusionIDList", SqlDbType.Structured);
                tmpPram.Value = inclusionNotesList;
                cmd.Parameters.Add(tmpPram);

                cmd.ExecuteNonQuery();
            }
        }

        protected internal static void Delete(SqlConnection cn, SqlTransaction trans, int jobID, DataTable noteIDKeyList)
        {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cn.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (trans != null)
                    cmd.Transaction = trans;

                cmd.CommandText = "prDEL_EHAJobViewScheduledInclusion";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@JobID", jobID);

                var tmpPram = new SqlParameter("@InclusionIDList", SqlDbType.Structured);
                tmpPram.Value = noteIDKeyList;
                cmd.Parameters.Add(tmpPram);

                cmd.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
