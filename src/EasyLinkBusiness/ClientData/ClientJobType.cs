using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.ClientData
{
    public class ClientJobType
    {
        public static bool DoesClientOperateJobType(int clientCompanyID, int companyID, int jobTypeID)
        {
            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_ClientCompanyJobType", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    myCommand.Parameters.AddWithValue("@CompanyID", companyID);
                    myCommand.Parameters.AddWithValue("@JobTypeID", jobTypeID);
                    myCommand.Connection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        return myReader.Read();
                    }
                }
            }
        }

        public static int GetClientJobTypeByJobTypeGroup(int clientCompanyID, int companyID, int jobTypeGroupID)
        {
            int jobTypeID = 0;

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_ClientCompanyJobTypeByJobTypeGroup", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    myCommand.Parameters.AddWithValue("@CompanyID", companyID);
                    myCommand.Parameters.AddWithValue("@JobTypeGroupID", jobTypeGroupID);
                    myCommand.Connection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (myReader.Read() && !Information.IsDBNull(myReader["JobTypeID"]))
                            jobTypeID = Conversions.ToInteger(myReader["JobTypeID"]);
                    }
                }
            }

            return jobTypeID;
        }
    }
}
