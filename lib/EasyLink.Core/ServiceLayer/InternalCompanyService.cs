using System;
using System.Data.SqlClient;

namespace EasyLink.Core.ServiceLayer.Job.InternalCompanyService
{
    public class InternalCompanyServiceSettings
    {
        public string EasyLinkConnectionString { get; set; }
    }

    /// <summary>
    /// The internal company that works a client's jobs: a ClientCompanyInternalCompany row overrides the default one
    /// </summary>
    public class InternalCompanyService
    {
        private readonly InternalCompanyServiceSettings _settings;

        public InternalCompanyService(InternalCompanyServiceSettings settings)
        {
            _settings = settings;
        }

        public int OverrideByClient(int clientCompanyID, int internalCompanyID)
        {
            using (SqlConnection cn = new SqlConnection(_settings.EasyLinkConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand("SELECT CompanyID FROM ClientCompanyInternalCompany WHERE ClientCompanyID = @ClientCompanyID ORDER BY ID", cn))
                {
                    cmd.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    cn.Open();
                    object o = cmd.ExecuteScalar();
                    return (o == null || o == DBNull.Value) ? internalCompanyID : Convert.ToInt32(o);
                }
            }
        }
    }
}
