using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.KPIData
{
    /// <summary>
    /// The target a client has set for a KPI
    /// </summary>
    public class ClientKPI
    {
        private int mKPIID;
        private int mClientID;
        private decimal? mTarget;

        public ClientKPI(int kpiID, int clientID)
        {
            mKPIID = kpiID;
            mClientID = clientID;
        }

        public decimal? Target
        {
            get { return mTarget; }
        }

        /// <summary>
        /// prSEL_EHAClientKPI @KPIID, @ClientID -> Target
        /// </summary>
        public void Load()
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_EHAClientKPI", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@KPIID", mKPIID);
                cmd.Parameters.AddWithValue("@ClientID", mClientID);
                cn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    mTarget = null;
                    if (r.Read() && r["Target"] != DBNull.Value) mTarget = Convert.ToDecimal(r["Target"]);
                }
            }
        }
    }
}
