using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobImmutables
{
    public class JobNoteType
    {
        public static List<EasyLinkListItem> GetJobNoteTypesForDDL(bool getActiveOnly, bool showSystem = true)
        {
            List<EasyLinkListItem> returnList = new List<EasyLinkListItem>();
            returnList.Add(new EasyLinkListItem("", ""));

            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobNoteType", cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    if (getActiveOnly)
                        cmd.Parameters.AddWithValue("@Status", true);

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            if (showSystem | !bool.Parse(dr["SystemNote"].ToString()))
                                returnList.Add(new EasyLinkListItem(dr["ID"].ToString(), dr["Name"].ToString()));
                        }
                    }
                }
            }
            return returnList;
        }
    }
}
