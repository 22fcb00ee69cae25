using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using PriceTypes = EasyLinkGlobals.Enums.PriceTypes;

namespace EasyLinkBusiness.ClientData
{
    public class ClientPricing
    {
        public static decimal GetPrice(int clientCompanyID, int jobTypeGroupID, PriceTypes priceType)
        {
            return GetRate("prSEL_ClientCompanyPrice", "Price", clientCompanyID, jobTypeGroupID, priceType);
        }

        public static decimal GetHourlyRate(int clientCompanyID, int jobTypeGroupID, PriceTypes priceType)
        {
            return GetRate("prSEL_ClientCompanyHourlyRate", "HourlyRate", clientCompanyID, jobTypeGroupID, priceType);
        }

        public static double GetMarkup(int clientCompanyID, double price)
        {
            double markup = 0;

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_ClientCompanyMarkup", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    myCommand.Parameters.AddWithValue("@Price", price);
                    myCommand.Connection.Open();
                    object o = myCommand.ExecuteScalar();
                    if (o != null && !Information.IsDBNull(o))
                        markup = Conversions.ToDouble(o);
                }
            }

            return markup;
        }

        // the rate columns are named InHours<x>, OutHours<x>, PublicHoliday<x> as in prSEL_VendorClientPrice
        private static decimal GetRate(string procedure, string column, int clientCompanyID, int jobTypeGroupID, PriceTypes priceType)
        {
            decimal rate = 0;
            // booked work (RatePerHour, InfieldManualScheduled) is charged at the in-hours rate
            string prefix = priceType == PriceTypes.After_Hours ? "OutHours" : (priceType == PriceTypes.Weekend ? "PublicHoliday" : "InHours");

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand(procedure, myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    myCommand.Parameters.AddWithValue("@JobTypeGroupID", jobTypeGroupID);
                    myCommand.Connection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (myReader.Read() && !Information.IsDBNull(myReader[prefix + column]))
                            rate = Conversions.ToDecimal(myReader[prefix + column]);
                    }
                }
            }

            return rate;
        }
    }
}
