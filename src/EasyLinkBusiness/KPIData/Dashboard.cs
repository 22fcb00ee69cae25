using EasyLinkGlobals;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.KPIData
{
	public partial class Dashboard
	{
		private int mClientID;
		private bool? mWorkType;
		private int mGroupID;
		private int mSuburbCategoryID;
		private Dictionary<Enums.KPIs, Dashboard.KPIRecord> mSourceRecords;

		public Dashboard(int clientID, bool? workType, int jobTypeGroup, int suburbCategory)
		{
			this.mClientID = clientID;
			this.mWorkType = workType;
			this.mGroupID = jobTypeGroup;
			this.mSuburbCategoryID = suburbCategory;
			this.mSourceRecords = new Dictionary<Enums.KPIs, Dashboard.KPIRecord>();
		}

		public DataTable Load()
		{
			this.LoadSourceKPIRecords();
			DataTable dataTable = this.GetKPIs();
			this.ReconfigureDataTable(dataTable);
			IEnumerator enumerator = default(IEnumerator);
			IDisposable obj;
			try
			{
				enumerator = dataTable.Rows.GetEnumerator();
				while (enumerator.MoveNext())
				{
					DataRow row = (DataRow)enumerator.Current;
					switch (this.ParseRowID(Conversions.ToInteger(row["ID"])))
					{
						case 75:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.Allocations]);
							break;
						case 71:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.WRCollect]);
							break;
						case 72:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.WRDeliver]);
							break;
						case 73:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.WRServiced]);
							break;
						case 74:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.WROpen]);
							break;
						case 7:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.DRCollect]);
							break;
						case 9:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.DRDeliver]);
							break;
						case 76:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.DROpen]);
							break;
						case 77:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.DRServiced]);
							break;
						case 19:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.CollectVolume]);
							break;
						case 20:
							this.LoadKPIIntoRow(row, mSourceRecords[Enums.KPIs.DeliverVolume]);
							break;
						default:
							Dashboard.KPIRecord kpiRecord = new Dashboard.KPIRecord(Conversions.ToInteger(row["ID"]), mClientID, mWorkType, mGroupID, mSuburbCategoryID);
							if (kpiRecord.HasConfig)
							{
								if (kpiRecord.Load())
									this.LoadKPIIntoRow(row, kpiRecord);
							}
							else if (kpiRecord.IsActionT)
							{
								if (kpiRecord.IsReliant)
								{
									kpiRecord.ActionTarget.Invoke(mSourceRecords[kpiRecord.ReliantOn], kpiRecord);
									this.LoadKPIIntoRow(row, kpiRecord);
								}
								else
								{
									kpiRecord.ActionTarget.Invoke(null, kpiRecord);
									this.LoadKPIIntoRow(row, kpiRecord);
								}
							}
							break;
					}
				}
			}
			finally
			{
				if ((obj = (enumerator as IDisposable)) != null)
				{
					obj.Dispose();
				}
			}
			dataTable.AcceptChanges();
			return dataTable;
		}

		private int ParseRowID(int rowID)
		{
			if (rowID == 75)
			{
				if (mWorkType.HasValue)
				{
					return (!mWorkType.Value ? 9 : 7);
				}
				return 75;
			}
			return rowID;
		}

		private void LoadSourceKPIRecords()
		{
			Dictionary<Enums.KPIs, Dashboard.KPIRecord> kpIEnums = Dashboard.KPIRecord.LoadJobCountRecords(mClientID, mWorkType, mGroupID, mSuburbCategoryID);
			IEnumerator<KeyValuePair<Enums.KPIs, Dashboard.KPIRecord>> enumerator = kpIEnums.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<Enums.KPIs, Dashboard.KPIRecord> item = enumerator.Current;
					mSourceRecords.Add(item.Key, item.Value);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		private DataTable GetKPIs()
		{
			DataSet dataSet = new DataSet();
			using (SqlConnection sqlConnection = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (SqlCommand sqlCommand = new SqlCommand("prSEL_MenuEHAKPI", sqlConnection))
				{
					sqlCommand.CommandType = CommandType.StoredProcedure;
					sqlCommand.CommandTimeout = 120;
					sqlCommand.Connection.Open();
					sqlCommand.Parameters.AddWithValue("@Status", true);
					sqlCommand.Parameters.AddWithValue("@ShowMode", true);
					if (mClientID != 0)
						sqlCommand.Parameters.AddWithValue("@ClientID", mClientID);
					if (mWorkType.HasValue)
						sqlCommand.Parameters.AddWithValue("@WorkTypeID", mWorkType.Value);
					using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand))
					{
						sqlDataAdapter.Fill(dataSet);
					}
				}
			}
			return dataSet.Tables[0];
		}

		private void ReconfigureDataTable(DataTable dt)
		{
			Type typeFromHandle = typeof(decimal);
			dt.Columns.Add(new DataColumn("Today", typeFromHandle));
			dt.Columns.Add(new DataColumn("Yesterday", typeFromHandle));
			dt.Columns.Add(new DataColumn("WeekToday", typeFromHandle));
			dt.Columns.Add(new DataColumn("LastWeek", typeFromHandle));
			dt.Columns.Add(new DataColumn("MonthToday", typeFromHandle));
			dt.Columns.Add(new DataColumn("LastMonth", typeFromHandle));
			dt.Columns.Add(new DataColumn("YTD", typeFromHandle));
		}

		private void LoadKPIIntoRow(DataRow row, Dashboard.KPIRecord record)
		{
			decimal? value;
			if (record.IsJobTotals)
			{
				row["Today"] = record["Today"] ?? decimal.Zero;
				row["Yesterday"] = record["Yesterday"] ?? decimal.Zero;
				row["WeekToday"] = record["WeekToday"] ?? decimal.Zero;
				row["LastWeek"] = record["LastWeek"] ?? decimal.Zero;
				row["MonthToday"] = record["MonthToday"] ?? decimal.Zero;
				row["LastMonth"] = record["LastMonth"] ?? decimal.Zero;
				row["YTD"] = record["YTD"] ?? decimal.Zero;
				return;
			}
			if (record.IsReliant)
			{
				Dashboard.KPIRecord item = mSourceRecords[record.ReliantOn];
				value = item["Today"];
				if (value.HasValue && value.Value != decimal.Zero)
				{
					row["Today"] = (record["Today"] ?? decimal.Zero) / value.Value;
				}
				value = item["Yesterday"];
				if (value.HasValue && value.Value != decimal.Zero)
				{
					row["Yesterday"] = (record["Yesterday"] ?? decimal.Zero) / value.Value;
				}
				value = item["WeekToday"];
				if (value.HasValue && value.Value != decimal.Zero)
				{
					row["WeekToday"] = (record["WeekToday"] ?? decimal.Zero) / value.Value;
				}
				value = item["LastWeek"];
				if (value.HasValue && value.Value != decimal.Zero)
				{
					row["LastWeek"] = (record["LastWeek"] ?? decimal.Zero) / value.Value;
				}
				value = item["MonthToday"];
				if (value.HasValue && value.Value != decimal.Zero)
				{
					row["MonthToday"] = (record["MonthToday"] ?? decimal.Zero) / value.Value;
				}
				value = item["LastMonth"];
				if (value.HasValue && value.Value != decimal.Zero)
				{
					row["LastMonth"] = (record["LastMonth"] ?? decimal.Zero) / value.Value;
				}
				value = item["YTD"];
				if (value.HasValue && value.Value != decimal.Zero)
				{
					row["YTD"] = (record["YTD"] ?? decimal.Zero) / value.Value;
				}
			}
			else
			{
				value = record["Today"];
				if (value.HasValue)
				{
					row["Today"] = value.Value;
				}
				else
				{
					row["Today"] = DBNull.Value;
				}
				value = record["Yesterday"];
				if (value.HasValue)
				{
					row["Yesterday"] = value.Value;
				}
				else
				{
					row["Yesterday"] = DBNull.Value;
				}
				value = record["WeekToday"];
				if (value.HasValue)
				{
					row["WeekToday"] = value.Value;
				}
				value = record["LastWeek"];
				if (value.HasValue)
				{
					row["LastWeek"] = value.Value;
				}
				value = record["MonthToday"];
				if (value.HasValue)
				{
					row["MonthToday"] = value.Value;
				}
				value = record["LastMonth"];
				if (value.HasValue)
				{
					row["LastMonth"] = value.Value;
				}
				value = record["YTD"];
				if (value.HasValue)
				{
					row["YTD"] = value.Value;
				}
			}
		}

		private static int GetISOWeek(DateTime day)
		{
			return System.Globalization.CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(day, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
		}

		private static int GetQuarter(int month)
		{
			if (month == 1 | month == 2 | month == 3)
				return 1;
			if (month == 4 | month == 5 | month == 6)
				return 2;
			if (month == 7 | month == 8 | month == 9)
				return 3;
			return 4;
		}
	}
}
