using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.AdminData
{
	public class ETAAdmin
	{
		public const string NullETAValue = "Not Set";
		public const int FirstDataColumn = 3;
		
		#region Constructors
		
		#endregion
		/// <summary>
		/// Returns a table of job type ETA values by job zone for the specified state or all zones if no state is specified is specified.
		/// </summary>
		/// <param name="makePivotTable">Indicates whether the raw data structure should be converted to a pivot table.</param>
		/// <param name="stateID">The state to filter the results by. May be zero to include all zones.</param>
		/// <returns>A datatable of the extracted values</returns>
		public static DataTable GetETAData(bool makePivotTable, int companyID, int stateID = 0)
		{
			DataSet fullData = new DataSet();
			
			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (SqlCommand cmd = new SqlCommand("prSEL_EHAZoneETA", cn))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					if (stateID != 0)
					    cmd.Parameters.AddWithValue("@StateID", stateID);
					
					cmd.Parameters.AddWithValue("@CompanyID", companyID);
					
					cmd.Connection.Open();
					
					using (SqlDataAdapter da = new SqlDataAdapter(cmd))
					{
						da.Fill(fullData);
					}
				}
			}
			
			if (fullData.Tables[0].Rows.Count == 0)
			{
				// requery because no ETA zone data existed. Which will return a zone list to pivot on. Even though no ETAs set.
				DataSet others = new DataSet();
				if (!CheckNoRecordsValid(stateID, ref others))
					fullData = others;
			}
			
			if (makePivotTable)
				return PivotTable(fullData.Tables[0]);
			else
				return fullData.Tables[0];
		}
		
		/// <summary>
		/// Returns the ETA value for the given job zone and job trade group.
		/// </summary>
		/// <returns>An empty string if all went well. The error message if the ETA is not set.</returns>
		public static string GetETAValue(int groupID, int zoneID, ref int ETA)
		{
			string ErrorMsg = "";
			
			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (SqlCommand cmd = new SqlCommand("prSEL_EHAZoneETAByZoneGroup", cn))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					
					cmd.Connection.Open();
					cmd.Parameters.AddWithValue("@GroupID", groupID);
					cmd.Parameters.AddWithValue("@ZoneID", zoneID);
					
					object o = cmd.ExecuteScalar();
					
					if (Information.IsDBNull(o))
					{
						ErrorMsg = "No ETA set for this Zone and Trade";
						ETA = 0;
					}
					else
					{
						ETA = Conversions.ToInteger(o);
					}
				}
			}
			
			return ErrorMsg;
		}
		
		/// <summary>
		/// Updates or creates the ETA value for the given zone (row) and group (column).
		/// </summary>
		/// <returns>The error message if an error occurred. Otherwise an empty string.</returns>
		public static string UpdateETA(int zoneID, string group, int newETA, int userID, int companyID)
		{
			string ErrorMsg = "";
			
			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				cn.Open();
				using (SqlTransaction trans = cn.BeginTransaction())
				{
					try
					{
						// get the jobtypegroupid from the 'column name' provided.
						int groupID = GetGroupID(cn, trans, group, companyID);
						if (groupID == 0)
						{
							ErrorMsg = "Error. Could not resolve Trade column.";
						}
						else
						{
							// determine whether to update or insert a value.
							bool updateRequired = CheckETARecord(cn, trans, groupID, zoneID);
							// update the record.
							Update(cn, trans, groupID, zoneID, newETA, updateRequired, userID);
						}
						
						trans.Commit();
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						Exception ex2 = ex;
						trans.Rollback();
						ErrorMsg = "Error committing the ETA value : " + ex2.Message;
						ProjectData.ClearProjectError();
					}
				}
			}
			
			return ErrorMsg;
		}
		
		/// <summary>
		/// Resets all ETA values for all zones and groups to the given value. If any group does not exist for all zones the missing ETA value is added.
		/// </summary>
		/// <returns>The error message, if an error occurred. Otherwise an empty string.</returns>
		/// <remarks>The ETA values are only reset if they belong to the current job company.</remarks>
		public static string UpdateAll(int ETAValue, int userID, int companyID, int stateID = 0)
		{
			string ErrorMsg = "";
			bool byState = (stateID == 0 ? false : true);
			
			DataTable currentData;
			if (byState)
				currentData = GetETAData(true, companyID, stateID);
			else
				currentData = GetETAData(true, companyID, 0);

			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				cn.Open();
				
				using (SqlTransaction trans = cn.BeginTransaction())
				{
					try
					{
						if (byState)
							UpdateETAAll(cn, trans, ETAValue, userID, companyID, stateID);
						else
							UpdateETAAll(cn, trans, ETAValue, userID, companyID, 0);
						
						InsertMissingETAValues(cn, trans, ETAValue, currentData, userID, companyID);
						
						trans.Commit();
					}
					catch (Exception ex)
					{
						ProjectData.SetProjectError(ex);
						Exception ex2 = ex;
						trans.Rollback();
						ErrorMsg = "Error reseting ETA values : " + ex2.Message;
						ProjectData.ClearProjectError();
					}
				}
			}

			return ErrorMsg;
		}
		
		/// <summary>
		/// Adds default ETA value for each zone for the specified trade group.
		/// </summary>
		/// <returns>The ErrorMsg, or an empty string if successful.</returns>
		public static string InitialiseETANewGroup(int groupID, int userID)
		{
			string ErrorMsg = "";
			DataTable zoneIDList = Zones.GetZoneIDList();
			int defaultETA = checked((int)Math.Round(DefaultsData.GetNumberFromDefaults("EasyLink Default ETA", ref ErrorMsg)));
			
			if (Operators.CompareString(ErrorMsg, "", false) == 0)
			{
				// there were no errors.
				
				using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
				{
					cn.Open();
					
					using (SqlTransaction trans = cn.BeginTransaction())
					{
						try
						{
							InsertETAByGroup(cn, trans, defaultETA, groupID, zoneIDList, userID);
							
							trans.Commit();
						}
						catch (Exception ex)
						{
							ProjectData.SetProjectError(ex);
							Exception ex2 = ex;
							trans.Rollback();
							ErrorMsg = "Error initialising ETA Values : " + ex2.Message;
							ProjectData.ClearProjectError();
						}
					}
				}
			}
			
			return ErrorMsg;
		}
		
		private static DataTable PivotTable(DataTable inData)
		{
			DataTable result;
			
			string zone = "Zone";
			string group = "Code";
			string values = "ETA";
			
			DataTable pivotTable = new DataTable();
			
			// update data rows for empty strings so all rows come back with a 'zone' and a group.
			foreach (DataRow dr in inData.Rows)
			{
				if (Information.IsDBNull(dr[zone]))
				{
					dr[zone] = string.Empty;
					dr["ID"] = 0;
				}
				
				if (Information.IsDBNull(dr[group]))
					dr[group] = string.Empty;
			}
			
			// get an ordered/distinct set of all zones.
			string[] zones = inData.AsEnumerable().Select(dt => new {
                                             Name = dt.Field<object>(zone).ToString()}).Distinct().Select(s => s.Name).ToArray().Distinct().ToArray();
			// get a complete ordered/distinct set of groups.
			var groups = inData.AsEnumerable().Select(dt => new { Name = dt.Field<object>(group).ToString() }).Distinct().Select(s => s.Name).ToArray().Distinct().ToArray();
			
			pivotTable.Columns.Add("ID");
			pivotTable.Columns.Add(zone);
			pivotTable.Columns.Add("State");
			
			// add an extension column for each group.
			foreach (string grp in groups)
			{
				if (Operators.CompareString(grp, string.Empty, false) != 0)
				{
					if (! pivotTable.Columns.Contains(grp))  // bandaid patch for double up of ETA zOther zone.
						pivotTable.Columns.Add(grp);
				}
			}
			
			// add each of the zones to the datatable.
			foreach (string sZone in zones)
			{
				if (Operators.CompareString(sZone, string.Empty, false) != 0)
				{
					// add the zone row.
					DataRow newRow = pivotTable.NewRow();
					newRow[zone] = sZone;
					newRow["ID"] = RuntimeHelpers.GetObjectValue(GetData(inData, "Zone ='" + sZone.Replace("'", "''") + "'", "ZoneID"));
					newRow["State"] = RuntimeHelpers.GetObjectValue(GetData(inData, "Zone ='" + sZone.Replace("'", "''") + "'", "State"));
					
					// add all of the extension columns for the group ETA values.
					foreach (string grp in groups)
					{
						if (Operators.CompareString(grp, string.Empty, false) != 0)
						{
							string pivotChain = zone + " = '" + sZone.Replace("'", "''") + "'";
							pivotChain = pivotChain + " and " + group + " = '" + grp.Replace("'", "''") + "'";
							newRow[grp] = RuntimeHelpers.GetObjectValue(GetData(inData, pivotChain, values));
						}
					}
					
					pivotTable.Rows.Add(newRow);
				}
			}
			
			result = pivotTable;
			return result;
		}
				
		private static object GetData(DataTable dt, string filter, string fieldName)
		{
			DataRow[] drs = dt.Select(filter);
			object[] values = drs.Select(x => x.Field<object>(fieldName)).ToArray();

            return values.Count() == 0? NullETAValue : values.Max();
		}
		
		private static bool CheckNoRecordsValid(int stateID, ref DataSet ds)
		{
			bool Result = true;
			
			using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (SqlCommand cmd = new SqlCommand("prSEL_MenuZoneByStateID", cn))
				{
					cmd.CommandType = CommandType.StoredProcedure;
					
					if (stateID != 0)
						cmd.Parameters.AddWithValue("@StateID", stateID);
					
					cmd.Connection.Open();
					using (SqlDataAdapter da = new SqlDataAdapter(cmd))
					{
						da.Fill(ds);
					}
					
					cn.Close();
				}
			}
			
			ds.Tables[0].Columns.Add(new DataColumn("ID"));
			ds.Tables[0].Columns.Add(new DataColumn("Code"));
			
			if (ds.Tables[0].Rows.Count > 0) // records were returned, continue pivot.
				Result = false;
			
			return Result;
		}
		
		private static int GetGroupID(SqlConnection cn, SqlTransaction trans, string group, int companyID)
		{
			int Result = 0;
			
			using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroupByCode", cn, trans))
			{
				if (! (cn.State == ConnectionState.Open))
                    cn.Open();
				
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@Code", group);
				cmd.Parameters.AddWithValue("@CompanyID", companyID);
				
				object o = cmd.ExecuteScalar();
				if (Information.IsDBNull(o))
					Result = 0;
				else
				{
					Result = Conversions.ToInteger(o);
				}
			}
			
			return Result;
		}
		
		private static bool CheckETARecord(SqlConnection cn, SqlTransaction trans, int groupID, int zoneID)
		{
			bool result = true;
			
			using (SqlCommand cmd = new SqlCommand("prSEL_EHAZoneETACountByZoneGroup", cn, trans))
			{
				if (! (cn.State == ConnectionState.Open))
                    cn.Open();
				
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@GroupID", groupID);
				cmd.Parameters.AddWithValue("@ZoneID", zoneID);
				
				int no = Conversions.ToInteger(cmd.ExecuteScalar());
				if (no > 0)
					result = true;
				else
				{
					result = false;
				}
			}
			
			return result;
		}
		
		private static void Update(SqlConnection cn, SqlTransaction trans, int groupID, int zoneID, int newETA, bool updateRequired, int userID)
		{
			// determine whether to update or insert a new record.
			string sql;
			if (updateRequired)
				sql = "prUPD_EHAZoneGroupETA";
			else
				sql = "prINS_EHAZoneGroupETA";
			

			using (SqlCommand cmd = new SqlCommand(sql, cn, trans))
			{
				if (! (cn.State == ConnectionState.Open))
                    cn.Open();
				
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@GroupID", groupID);
				cmd.Parameters.AddWithValue("@ZoneID", zoneID);
				cmd.Parameters.AddWithValue("@ETA", newETA);
				cmd.Parameters.AddWithValue("@UserID", userID);
				
				cmd.ExecuteNonQuery();
			}
		}
		
		private static void UpdateETAAll(SqlConnection cn, SqlTransaction trans, int ETAValue, int userID, int companyID, int stateID = 0)
		{
			using (SqlCommand cmd = new SqlCommand("prUPD_EHAZoneGroupETAAll", cn, trans))
			{
				if (! (cn.State == ConnectionState.Open))
                    cn.Open();
				
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@ETA", ETAValue);
				cmd.Parameters.AddWithValue("@UserID", userID);
				cmd.Parameters.AddWithValue("@CompanyID", companyID);
				if (stateID != 0)
					cmd.Parameters.AddWithValue("@StateID", stateID);
				
				cmd.ExecuteNonQuery();
			}
		}
		
		/// <summary>
		/// Inserts ETA values for any missing job trade group / zone combinations as set in current data.
		/// </summary>
		private static void InsertMissingETAValues(SqlConnection cn, SqlTransaction trans, int ETAValue, DataTable currentData, int userID, int companyID)
		{
			// at index 3 is the first group column.
			int last = checked(currentData.Columns.Count - 1);
			for (int index = 3; index <= last; index = checked(index + 1))
			{
				string group = currentData.Columns[index].ColumnName;
				// obtain the group id
				int groupID = GetGroupID(cn, trans, group, companyID);
				if (groupID > 0)
				{
					// get a list of all zones which equal ETA not set.
					DataTable zones = GetMissingZones(index, currentData);
					if (zones.Rows.Count > 0)
					{
						// insert the missing records /for these zones and this group.
						InsertETAByGroup(cn, trans, ETAValue, groupID, zones, userID);
					}
				}
			}
		}
		
		private static DataTable GetMissingZones(int colIndex, DataTable currentData)
		{
			DataTable result = EasyLinkGlobals.Functions.CreateKeyList();
			
			foreach (DataRow dr in currentData.Rows)
			{
				if (Operators.CompareString(dr[colIndex].ToString(), NullETAValue, false) == 0)
				{
					DataRow newRow = result.NewRow();
					newRow["ID"] = RuntimeHelpers.GetObjectValue(dr["ID"]);
					result.Rows.Add(newRow);
				}
			}
			
			return result;
		}
		
		private static void InsertETAByGroup(SqlConnection cn, SqlTransaction trans, int ETAValue, int groupID, DataTable zones, int userID)
		{
			using (SqlCommand cmd = new SqlCommand("prINS_EHAZoneGroupETAByGroup", cn, trans))
			{
				if (! (cmd.Connection.State == ConnectionState.Open))
                    cmd.Connection.Open();
				
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@ETA", ETAValue);
				cmd.Parameters.AddWithValue("@GroupID", groupID);
				cmd.Parameters.AddWithValue("@UserID", userID);
				
				SqlParameter p = new SqlParameter("@Zones", SqlDbType.Structured);
				p.Value = zones;
				cmd.Parameters.Add(p);
				
				cmd.ExecuteNonQuery();
			}
		}
	}
	
}
