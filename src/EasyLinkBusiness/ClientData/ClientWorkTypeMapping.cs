using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.ClientData
{
    public class ClientWorkTypeMapping
    {
        // EHAClientCompanyWorkTypeMap: EmergencyClientID -> ScheduledClientID, CompanyID
        public static int GetMappedScheduledWorksClient(int emergencyClientID)
        {
            return GetMappedValue("ScheduledClientID", emergencyClientID);
        }

        public static int GetMappedCompanyIDByClient(int clientCompanyID)
        {
            return GetMappedValue("CompanyID", clientCompanyID);
        }

        private static int GetMappedValue(string column, int emergencyClientID)
        {
            int value = 0;

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_EHAClientCompanyWorkTypeMapByEmergencyClientID", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@EmergencyClientID", emergencyClientID);
                    myCommand.Connection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (myReader.Read() && !Information.IsDBNull(myReader[column]))
                            value = Conversions.ToInteger(myReader[column]);
                    }
                }
            }

            return value;
        }
    }
}
