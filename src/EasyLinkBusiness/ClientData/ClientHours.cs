using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using PriceTypes = EasyLinkGlobals.Enums.PriceTypes;

namespace EasyLinkBusiness.ClientData
{
    public class ClientHours
    {
        public static bool GetNormalHours(int clientCompanyID, ref TimeSpan startTime, ref TimeSpan finishTime)
        {
            bool found = false;

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_ClientCompanyNormalHours", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    myCommand.Connection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (myReader.Read() && !Information.IsDBNull(myReader["InHoursStartTime"]) && !Information.IsDBNull(myReader["InHoursFinishTime"]))
                        {
                            startTime = new TimeSpan(Conversions.ToLong(myReader["InHoursStartTime"]));
                            finishTime = new TimeSpan(Conversions.ToLong(myReader["InHoursFinishTime"]));
                            found = true;
                        }
                    }
                }
            }

            return found;
        }

        public static PriceTypes GetClientPriceType(int clientCompanyID, DateTime jobCreated, int stateID)
        {
            TimeSpan startTime = new TimeSpan();
            TimeSpan finishTime = new TimeSpan();
            if (!GetNormalHours(clientCompanyID, ref startTime, ref finishTime))
                throw new EasyLinkGlobals.EasyLinkException("No Client hours have been entered for this Client: " + clientCompanyID.ToString());

            return GetClientPriceType(jobCreated, stateID, startTime, finishTime);
        }

        public static PriceTypes GetClientPriceType(DateTime jobCreated, int stateID, TimeSpan normalStartTime, TimeSpan normalFinishTime)
        {
            if (jobCreated.DayOfWeek == DayOfWeek.Saturday || jobCreated.DayOfWeek == DayOfWeek.Sunday)
                return PriceTypes.Weekend;

            if (EasyLinkBusiness.PublicHoliday.IsDatePublicHoliday(jobCreated.Date, stateID))
                return PriceTypes.PublicHoliday;

            if (jobCreated.TimeOfDay >= normalStartTime && jobCreated.TimeOfDay < normalFinishTime)
                return PriceTypes.Normal;

            return PriceTypes.After_Hours;
        }
    }
}
