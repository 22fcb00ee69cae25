using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using System.Collections.Generic;
using EasyLinkBusiness.ApplicationServices;
using static EasyLinkGlobals.Enums;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobData
{
    public class JobFeedbackStatus
    {
        #region CONSTRUCTOR

        public JobFeedbackStatus() {

        }

        #endregion

        #region PUBLIC

        public static DataTable GetJobFeedbackStatuses(int feedbackID)
        {
            DataSet current = new DataSet();
            using (SqlConnection selectConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand select = new SqlCommand("prSEL_EHAJobFeedbackStatus", selectConnection)){
                    select.CommandType = CommandType.StoredProcedure;
                    select.Connection.Open();
                    select.Parameters.AddWithValue("@FeedbackID", feedbackID);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(select))
                    {
                        adapter.Fill(current);
                    }
                }
            }
            return current.Tables[0];
        }

        public static List<EasyLinkListItem> GetFeedbackStatusesForDDL(bool onlyGetActive, int overrideHiddenOnID = 0)
        {
            List<EasyLinkListItem> returnList = new List<EasyLinkListItem>();
            using (SqlConnection selectConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand select = new SqlCommand("prSEL_MenuEHAJobFeedbackStatus", selectConnection))
                {
                    select.CommandType = CommandType.StoredProcedure;
                    select.Connection.Open();
                    if(onlyGetActive) select.Parameters.AddWithValue("@Status", true);
                    using (SqlDataReader reader = select.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            if(Conversions.ToBoolean(Information.IsDBNull(reader["HideUntilActive"]) ? false : reader["HideUntilActive"])) {
                                if(overrideHiddenOnID != 0) {
                                    int currentUpdate = Conversions.ToInteger(Information.IsDBNull(reader["ID"]) ? 0 : reader["ID"]);
                                    if(currentUpdate == overrideHiddenOnID) returnList.Add(new EasyLinkListItem(reader["ID"].ToString(), reader["Name"].ToString()));
                                }
                            }
                            else
                            {
                                returnList.Add(new EasyLinkListItem(reader["ID"].ToString(), reader["Name"].ToString()));
                            }
                        }
                    }
                }
                return returnList;
            }
        }

        #endregion

        #region INTERNAL

        protected internal static void Insert(SqlConnection cn, SqlTransaction tr, int userID, EasyLinkGlobals.Enums.JobFeedbackStatus statusID, int feedbackID) {
            using (SqlCommand update = new SqlCommand("prINS_EHAJobFeedbackStatus", cn))
            {
                if (update.Connection.State != ConnectionState.Open) update.Connection.Open();
                if (tr != null) update.Transaction = tr;
                update.CommandType = CommandType.StoredProcedure;
                update.Parameters.AddWithValue("@StatusID", Conversions.ToInteger(statusID));
                update.Parameters.AddWithValue("@FeedbackID", feedbackID);
                update.Parameters.AddWithValue("@InsertedByID", userID);
                update.ExecuteNonQuery();
            }
        }

        public static bool ValidateStatusChange(int oldStatus, int newStatus) {
            int oldOrder = GetStatusListOrder(oldStatus);
            int newOrder = GetStatusListOrder(newStatus);
            if (newOrder < oldOrder)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        protected internal static int GetStatusListOrder(int statusID) {
            int returnValue = 0;
            using (SqlConnection select = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand connection = new SqlCommand("prSEL_MenuEHAJobFeedbackStatus", select))
                {
                    connection.CommandType = CommandType.StoredProcedure;
                    connection.Connection.Open();
                    connection.Parameters.AddWithValue("@ID", statusID);
                    using (SqlDataReader reader = connection.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            returnValue = Conversions.ToInteger(Information.IsDBNull(reader["ListOrder"]) ? 0 : reader["ListOrder"]);
                        }
                    }
                }
            }
            return returnValue;
        }

        #endregion
    }
}
