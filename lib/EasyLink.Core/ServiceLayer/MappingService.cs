using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EasyLink.Core.ServiceLayer
{
    internal static class MappingQuery
    {
        // runs a mapping procedure and returns its ClientCompanyID column
        internal static List<int> ClientCompanyIDs(string connectionString, string procedure, params SqlParameter[] parameters)
        {
            var ids = new List<int>();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(procedure, cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddRange(parameters);
                    cn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            ids.Add(Convert.ToInt32(reader["ClientCompanyID"]));
                    }
                }
            }
            return ids;
        }
    }
}

namespace EasyLink.Core.ServiceLayer.Client
{
    public interface IClientCompanyMappingService
    {
        List<int> getMappedClientCompanies(int clientCompanyID, string company);
        List<int> getMappedProcessClientCompanies(int clientCompanyID);
    }

    /// <summary>
    /// The client companies a client company's users may see (prSEL_ClientCompanyMapping), and those processed with it
    /// (prSEL_ClientCompanyProcessMapping), on the EasyLink database
    /// </summary>
    public class ClientCompanyMappingService : IClientCompanyMappingService
    {
        private readonly string _connectionString;

        public ClientCompanyMappingService(string connectionString)
        {
            _connectionString = connectionString;
        }

        public List<int> getMappedClientCompanies(int clientCompanyID, string company)
        {
            return MappingQuery.ClientCompanyIDs(_connectionString, "prSEL_ClientCompanyMapping",
                new SqlParameter("@ClientCompanyID", clientCompanyID), new SqlParameter("@Company", (object)company ?? DBNull.Value));
        }

        public List<int> getMappedProcessClientCompanies(int clientCompanyID)
        {
            return MappingQuery.ClientCompanyIDs(_connectionString, "prSEL_ClientCompanyProcessMapping",
                new SqlParameter("@ClientCompanyID", clientCompanyID));
        }
    }
}

namespace EasyLink.Core.ServiceLayer.Contractor
{
    public interface IContractorClientMappingService
    {
        List<int> getMappedClientCompanies(int vendorID, string company);
    }

    /// <summary>
    /// The client companies a contractor works for (prSEL_ContractorClientMapping), on the CRM database
    /// </summary>
    public class ContractorClientMappingService : IContractorClientMappingService
    {
        private readonly string _connectionString;

        public ContractorClientMappingService(string connectionString)
        {
            _connectionString = connectionString;
        }

        public List<int> getMappedClientCompanies(int vendorID, string company)
        {
            return EasyLink.Core.ServiceLayer.MappingQuery.ClientCompanyIDs(_connectionString, "prSEL_ContractorClientMapping",
                new SqlParameter("@VendorID", vendorID), new SqlParameter("@Company", (object)company ?? DBNull.Value));
        }
    }
}
