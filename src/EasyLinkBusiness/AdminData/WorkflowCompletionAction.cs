using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EasyLinkGlobals;

namespace EasyLinkBusiness.AdminData
{
    public class WorkflowCompletionAction
    {
        public WorkflowCompletionAction()
        {
        }

        public static List<EasyLinkListItem> GetActionsForDDL(bool includeEmpty, bool requiresJob)
        {
            var list = new List<EasyLinkListItem>();
            if (includeEmpty)
                list.Add(new EasyLinkListItem("", ""));

            using (var conn = new SqlConnection(DatabaseCore.EasyBuild))
            using (var comm = new SqlCommand("prSEL_MenuEHAWorkflowCompleteAction", conn))
            {
                comm.CommandType = CommandType.StoredProcedure;
                comm.Connection.Open();
                comm.Parameters.AddWithValue("@Status", true);
                if (requiresJob)
                    comm.Parameters.AddWithValue("@RequiresJob", DBNull.Value);
                else
                {
                    comm.Parameters.AddWithValue("@RequiresJob", false);
                }

                using (var reader = comm.ExecuteReader(CommandBehavior.CloseConnection))
                    while (reader.Read())
                        list.Add(new EasyLinkListItem(reader["ID"].ToString(), reader["Name"].ToString()));
            }

            return list;
        }
    }
}
