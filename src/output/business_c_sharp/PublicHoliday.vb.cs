using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness
{
	public class PublicHoliday
	{
		
		public static bool IsDatePublicHoliday(DateTime theDate, int stateID)
		{
			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (SqlCommand cmd = new SqlCommand("prSEL_PublicHolidayCheckDate", cn))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.AddWithValue("@CheckDate", theDate);
					cmd.Parameters.AddWithValue("@StateID", stateID);
					
					cmd.Connection.Open();
					object o = cmd.ExecuteScalar();
					
					if (Information.IsDBNull(o))
						return false;
					
					if (Conversions.ToInteger(o) == 0)
						return false;
					
					return true;
				}
			}
		}
		
		public static List<DateTime?> GetPublicHolidays(DateTime fromDate, DateTime toDate, int stateID)
		{
			List<DateTime?> results = new List<DateTime?>();
			
			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (SqlCommand cmd = new SqlCommand("prSEL_PublicHolidayByDateRange", cn))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					
					cmd.Connection.Open();
					
					cmd.Parameters.AddWithValue("@FromDate", fromDate);
					cmd.Parameters.AddWithValue("@ToDate", toDate);
					cmd.Parameters.AddWithValue("@StateID", stateID);
					
					using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
					{
						while (reader.Read())
						{
							if (! Information.IsDBNull(reader["HolidayDate"]))
								results.Add(Conversions.ToDate(reader["HolidayDate"]));
						}
					}
				}
			}
			
			return results;
		}
	}
	
}
