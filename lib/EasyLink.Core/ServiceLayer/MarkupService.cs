using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLink.Core.ServiceLayer.Services
{
    /// <summary>
    /// The parts markup rate a client is charged (prSEL_ClientCompanyMarkupRate)
    /// </summary>
    public class MarkupService
    {
        private readonly string _connectionString;

        public MarkupService(string connectionString)
        {
            _connectionString = connectionString;
        }

        public ServiceResult<decimal> GetByClient(int clientCompanyID)
        {
            var result = new ServiceResult<decimal>();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_ClientCompanyMarkupRate", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    cn.Open();
                    object o = cmd.ExecuteScalar();
                    if (o == null || o == DBNull.Value)
                        result.Messages.Add(string.Format("No markup rate for client {0}", clientCompanyID));
                    else
                        result.Return = Convert.ToDecimal(o);
                }
            }
            return result;
        }
    }
}
