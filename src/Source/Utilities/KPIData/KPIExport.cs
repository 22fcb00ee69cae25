using static EasyLinkGlobals.Enums;
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace EasyLinkBusiness.KPIData
{
    public class KPIExport
    {
        #region " Constructor "

        public KPIExport() { }

        #endregion

        #region " Methods "

        public static DataTable GetExportJobs(DateTime startDate, DateTime endDate, int vendorID, int clientID, int? workType, int groupID, int suburbCategoryID)
        {
            var result = new DataSet();

            using (var connection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var command = new SqlCommand("prSEL_EHAJobExport", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection.Open();
                    command.Parameters.AddWithValue("@StartDate", startDate);
                    command.Parameters.AddWithValue("@EndDate", endDate);
                    // If we are called from method that causes the stored proc to panic over ByRef parameters, we 
                    // pass null in these cases...
                    command.Parameters.AddWithValue("@VendorID", Interaction.IIf(vendorID == 0, DBNull.Value, vendorID));
                    command.Parameters.AddWithValue("@ClientCompanyID", Interaction.IIf(clientID == 0, DBNull.Value, clientID));
                    command.Parameters.AddWithValue("@GroupID", Interaction.IIf(groupID == 0, DBNull.Value, groupID));
                    command.Parameters.AddWithValue("@SuburbCategoryID", Interaction.IIf(suburbCategoryID == 0, DBNull.Value, suburbCategoryID));
                    if (workType.HasValue)
                        command.Parameters.AddWithValue("@WorkTypeID", workType.Value);

                    using (SqlDataAdapter collector = new SqlDataAdapter(command))
                    {
                        collector.Fill(result);
                    }
                }
            }
            // return the listing...
            return result.Tables[0];
        }

        public static DataTable GetEmergencyCancelExportJobs(DateTime startDate, DateTime endDate, int vendorID, int clientID, int? workType, int groupID, int suburbCategoryID)
        {
            var result = new DataSet();

            using (var connection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var command = new SqlCommand("prSEL_EHAJobExport", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection.Open();
                    command.Parameters.AddWithValue("@StartDate", startDate);
                    command.Parameters.AddWithValue("@EndDate", endDate);
                    // If we are called from method that causes the stored proc to panic over ByRef parameters, we 
                    // pass null in these cases...
                    command.Parameters.AddWithValue("@VendorID", Interaction.IIf(vendorID == 0, DBNull.Value, vendorID));
                    command.Parameters.AddWithValue("@ClientCompanyID", Interaction.IIf(clientID == 0, DBNull.Value, clientID));
                    command.Parameters.AddWithValue("@GroupID", Interaction.IIf(groupID == 0, DBNull.Value, groupID));
                    command.Parameters.AddWithValue("@SuburbCategoryID", Interaction.IIf(suburbCategoryID == 0, DBNull.Value, suburbCategoryID));
                    command.Parameters.AddWithValue("@CancelOnly", true);
                    if (workType.HasValue)
                        command.Parameters.AddWithValue("@WorkTypeID", workType.Value);

                    using (SqlDataAdapter collector = new SqlDataAdapter(command))
                    {
                        collector.Fill(result);
                    }
                }
            }
            // return the listing...
            return result.Tables[0];
        }

        public static DataTable GetETAChangeExportJobs(DateTime startDate, DateTime endDate, int vendorID, int clientID, int? workType, int groupID, int suburbCategoryID)
        {
            var result = new DataSet();

            using (var connection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var command = new SqlCommand("prSEL_EHAJobExportUpdateETA", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection.Open();
                    command.Parameters.AddWithValue("@StartDate", startDate);
                    command.Parameters.AddWithValue("@EndDate", endDate);
                    // If we are called from method that causes the stored proc to panic over ByRef parameters, we 
                    // pass null in these cases...
                    command.Parameters.AddWithValue("@VendorID", Interaction.IIf(vendorID == 0, DBNull.Value, vendorID));
                    command.Parameters.AddWithValue("@ClientCompanyID", Interaction.IIf(clientID == 0, DBNull.Value, clientID));
                    command.Parameters.AddWithValue("@GroupID", Interaction.IIf(groupID == 0, DBNull.Value, groupID));
                    command.Parameters.AddWithValue("@SuburbCategoryID", Interaction.IIf(suburbCategoryID == 0, DBNull.Value, suburbCategoryID));
                    if (workType.HasValue)
                        command.Parameters.AddWithValue("@WorkTypeID", workType.Value);

                    using (SqlDataAdapter collector = new SqlDataAdapter(command))
                    {
                        collector.Fill(result);
                    }
                }
            }
            // return the listing...
            return result.Tables[0];
        }


		public static DataTable GetScheduledWorksJobs(DateTime startDate, DateTime endDate, int vendorID, int clientID, int? workType, int groupID, int suburbCategoryID)
		{
			var result = new DataSet();

			using (var connection = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (var command = new SqlCommand("prSEL_EHAScheduledJobExport", connection))
				{
					command.CommandType = CommandType.StoredProcedure;
					command.Connection.Open();
					command.Parameters.AddWithValue("@StartDate", startDate);
					command.Parameters.AddWithValue("@EndDate", endDate);
					// If we are called from method that causes the stored proc to panic over ByRef parameters, we 
					// pass null in these cases...
					command.Parameters.AddWithValue("@VendorID", Interaction.IIf(vendorID == 0, DBNull.Value, vendorID));
					command.Parameters.AddWithValue("@ClientCompanyID", Interaction.IIf(clientID == 0, DBNull.Value, clientID));
					command.Parameters.AddWithValue("@GroupID", Interaction.IIf(groupID == 0, DBNull.Value, groupID));
					command.Parameters.AddWithValue("@SuburbCategoryID", Interaction.IIf(suburbCategoryID == 0, DBNull.Value, suburbCategoryID));
					if (workType.HasValue)
						command.Parameters.AddWithValue("@WorkTypeID", workType.Value);

					using (SqlDataAdapter collector = new SqlDataAdapter(command))
					{
						collector.Fill(result);
					}
				}
			}
			// return the listing...
			return result.Tables[0];
		}

		public static DataTable GetScheduledWorksLostJobs(DateTime startDate, DateTime endDate, int vendorID, int clientID, int? workType, int groupID, int suburbCategoryID)
		{
			var result = new DataSet();

			using (var connection = new SqlConnection(DatabaseCore.EasyBuild))
			{
				using (var command = new SqlCommand("prSEL_EHAScheduledJobExport", connection))
				{
					command.CommandType = CommandType.StoredProcedure;
					command.Connection.Open();
					command.Parameters.AddWithValue("@StartDate", startDate);
					command.Parameters.AddWithValue("@EndDate", endDate);
					// If we are called from method that causes the stored proc to panic over ByRef parameters, we 
					// pass null in these cases...
					command.Parameters.AddWithValue("@VendorID", Interaction.IIf(vendorID == 0, DBNull.Value, vendorID));
					command.Parameters.AddWithValue("@ClientCompanyID", Interaction.IIf(clientID == 0, DBNull.Value, clientID));
					command.Parameters.AddWithValue("@GroupID", Interaction.IIf(groupID == 0, DBNull.Value, groupID));
					command.Parameters.AddWithValue("@SuburbCategoryID", Interaction.IIf(suburbCategoryID == 0, DBNull.Value, suburbCategoryID));
					command.Parameters.AddWithValue("@LostOnly", true);
					if (workType.HasValue)
						command.Parameters.AddWithValue("@WorkTypeID", workType.Value);

					using (SqlDataAdapter collector = new SqlDataAdapter(command))
					{
						collector.Fill(result);
					}
				}
			}
			// return the listing...
			return result.Tables[0];
		}

		public static DataTable GetFeedbackComplaints(DateTime startDate, DateTime endDate, int vendorID, int clientID, int? workType, int groupID, int suburbCategoryID)
        {
            var result = new DataSet();

            using (var connection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var command = new SqlCommand("prSEL_EHAJobExportFeedback", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection.Open();
                    command.Parameters.AddWithValue("@StartDate", startDate);
                    command.Parameters.AddWithValue("@EndDate", endDate);
                    // If we are called from method that causes the stored proc to panic over ByRef parameters, we 
                    // pass null in these cases...
                    command.Parameters.AddWithValue("@VendorID", Interaction.IIf(vendorID == 0, DBNull.Value, vendorID));
                    command.Parameters.AddWithValue("@ClientCompanyID", Interaction.IIf(clientID == 0, DBNull.Value, clientID));
                    command.Parameters.AddWithValue("@GroupID", Interaction.IIf(groupID == 0, DBNull.Value, groupID));
                    command.Parameters.AddWithValue("@SuburbCategoryID", Interaction.IIf(suburbCategoryID == 0, DBNull.Value, suburbCategoryID));
                    if (workType.HasValue)
                        command.Parameters.AddWithValue("@WorkTypeID", workType.Value);
                    else
                    {
                        command.Parameters.AddWithValue("@WorkTypeID", DBNull.Value);
                    }
                    using (SqlDataAdapter collector = new SqlDataAdapter(command))
                    {
                        collector.Fill(result);
                    }
                }
            }
            // return the listing...
            return result.Tables[0];
        }

        public static KPIExportType GetKPIExportType(KPIs kpi)
        {
            KPI kpiClass = new KPI((int)kpi);
            kpiClass.Load();
            return kpiClass.ExportTypeID;
        }

        #endregion


    }
}
