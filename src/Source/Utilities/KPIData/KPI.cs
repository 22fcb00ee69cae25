using System;
using System.Data;
using System.Data.SqlClient;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.KPIData
{
    /// <summary>
    /// A KPI of the menu (MenuEHAKPI)
    /// </summary>
    public class KPI
    {
        private int mID;
        private KPIExportType mExportTypeID;

        public KPI(int id)
        {
            mID = id;
        }

        public KPIExportType ExportTypeID
        {
            get { return mExportTypeID; }
        }

        /// <summary>
        /// prSEL_MenuEHAKPIByID @ID -> ExportTypeID
        /// </summary>
        public void Load()
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAKPIByID", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ID", mID);
                cn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read() && r["ExportTypeID"] != DBNull.Value) mExportTypeID = (KPIExportType)Convert.ToInt32(r["ExportTypeID"]);
                }
            }
        }
    }
}
