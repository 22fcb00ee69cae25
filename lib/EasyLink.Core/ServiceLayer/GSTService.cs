using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EasyLink.Core.DTO;

namespace EasyLink.Core.ServiceLayer.Services
{
    /// <summary>
    /// GST rates: MenuCountry.GST, by country or by state (MenuCountryState.CountryID); the country code is MenuEHACountry's
    /// </summary>
    public class GSTService
    {
        private const string CountrySelect =
            "SELECT c.ID, c.GST, ec.CountryCode FROM MenuCountry c LEFT JOIN MenuEHACountry ec ON ec.CountryID = c.ID";

        private readonly string _connectionString;

        public GSTService(string connectionString)
        {
            _connectionString = connectionString;
        }

        public ServiceResult<GSTDTO> GetByCountry(int countryID)
        {
            var result = new ServiceResult<GSTDTO>();
            List<GSTDTO> list = ReadCountries(CountrySelect + " WHERE c.ID = @CountryID", countryID);
            if (list.Count == 0)
                result.Messages.Add(string.Format("No GST rate for country {0}", countryID));
            else
                result.Return = list[0];
            return result;
        }

        public ServiceResult<List<GSTDTO>> ListByCountry()
        {
            return new ServiceResult<List<GSTDTO>> { Return = ReadCountries(CountrySelect, null) };
        }

        public ServiceResult<List<GSTStateDTO>> ListByState()
        {
            var result = new ServiceResult<List<GSTStateDTO>> { Return = new List<GSTStateDTO>() };
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                using (SqlCommand cmd = new SqlCommand("SELECT s.ID, c.GST FROM MenuCountryState s INNER JOIN MenuCountry c ON c.ID = s.CountryID", cn))
                {
                    cn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            result.Return.Add(new GSTStateDTO { StateID = Convert.ToInt32(reader["ID"]), Rate = Convert.ToDecimal(reader["GST"]) });
                    }
                }
            }
            return result;
        }

        private List<GSTDTO> ReadCountries(string sql, int? countryID)
        {
            var list = new List<GSTDTO>();
            using (SqlConnection cn = new SqlConnection(_connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    if (countryID.HasValue)
                        cmd.Parameters.AddWithValue("@CountryID", countryID.Value);
                    cn.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            list.Add(new GSTDTO
                            {
                                CountryID = Convert.ToInt32(reader["ID"]),
                                Rate = Convert.ToDecimal(reader["GST"]),
                                CountryCode = reader["CountryCode"] == DBNull.Value ? null : reader["CountryCode"].ToString()
                            });
                    }
                }
            }
            return list;
        }
    }
}
