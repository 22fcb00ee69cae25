using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.JobData
{
    public class RelatedJobsList
    {
        public RelatedJobsList()
        {
        }

        public static bool GetJobReallocationDT(int jobID, ref DataTable jobList)
        {
            var _RetValDS = new DataSet();
            using (var conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand("prSEL_EHAJobViewByReallocation", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobID", jobID);
                    cmd.Connection.Open();
                    using (var adapt = new SqlDataAdapter(cmd))
                    {
                        adapt.Fill(_RetValDS);
                    }
                }
            }

            jobList = _RetValDS.Tables[0];
            if (jobList.Rows.Count > 0)
                return true;
            else
            {
                return false;
            }
        }
    }
}
