namespace EasyLinkBusiness.AdminData
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using EasyLinkGlobals;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Microsoft.VisualBasic.FileIO;

    public class DefaultsData
    {
        public const string defaultETAThreshold = "EasyLink ETA Warning Threshold";
        public const string defaultETAFunction = "EasyLink ETA Function";
        public const string defaultETAValue = "EasyLink Default ETA";
        public const string defaultGSTValue = "GST";
        public const string defaultJALVIRENEmergencyDispatchEmail = "JALVIREN Emergency Dispatch Email";
        public const string defaultSendJALVIRENEmergencyDispatchEmails = "Send JALVIREN Emergency Dispatch Emails";
        public const string defaultJALVIRENQuotesEmail = "JALVIREN Quotes Email";
        public const string defaultJALVIRENPriceChangeEmails = "EHAPricingEmail";
        public const string defaultJALVIRENComplaintEscalation = "JALVIREN SYNOTIA Complaint Escalation Email";
        public const string defaultMissingContractorPhotoNotificationEmail = "Missing Contractor Photo Notification Email";
        public const string defaultJALVIRENOfficeEmail = "JALVIREN Office Email";
        public const string defaultJALVIRENSampleRate = "JALVIREN Job Follow up Sample Percentage";
        public const string defaultJALVIRENCompany = "JALVIREN Default Job Company";
        public const string defaultJALREBEXImport = "JALVIREN JALREBEX Import";
        public const string defaultWeldaToRCTI = "WeldaTo RCTI Feature";
        public const string defaultRecoveryRate = "JALVIREN Default Recovery Rate";
        public const string defaultJALVIRENQuotesEmailCHR = "JALVIREN Quotes Email - CHR";

        public static float GetNumberFromDefaults(string item, ref string strError)
        {
            float returnNumber = 0f;
            bool found = false;
            try
            {
                strError = "";
                using (SqlConnection connection = new SqlConnection(DatabaseCore.EasyBuild))
                using (SqlCommand cmd = new SqlCommand("prSEL_DefaultsLookupItem", connection)
                {
                    CommandType = CommandType.StoredProcedure
                })
                {
                    cmd.Parameters.AddWithValue("@Item", item);
                    cmd.Connection.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            returnNumber = Conversions.ToSingle(Interaction.IIf(reader["Number"] == System.DBNull.Value, 0, reader["Number"]));
                            found = true;
                        }
                    }
                }
                if (!found)
                {
                    throw new Exception("Could not find item : '" + item + "' in Defaults table.");
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                strError = "Defaults table error : " + exception.Message;
                ProjectData.ClearProjectError();
            }
            return returnNumber;
        }
        public static string GetTextFromDefaults(string item, ref string strError)
        {
            var returnText = string.Empty;
            bool found = false;
            try
            {
                strError = "";
                using (SqlConnection connection = new SqlConnection(DatabaseCore.EasyBuild))
                using (SqlCommand cmd = new SqlCommand("prSEL_DefaultsLookupItem", connection)
                {
                    CommandType = CommandType.StoredProcedure
                })
                {
                    cmd.Parameters.AddWithValue("@Item", item);
                    cmd.Connection.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            returnText = (Interaction.IIf(reader["Text"] == System.DBNull.Value, string.Empty, reader["Text"])).ToString();
                            found = true;
                        }
                    }
                }
                if (!found)
                {
                    throw new Exception("Could not find item : '" + item + "' in Defaults table.");
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                strError = "Defaults table error : " + exception.Message;
                ProjectData.ClearProjectError();
            }
            return returnText;
        }

        public static DateTime GetDateFromDefaults(string item, ref string strError)
        {
            DateTime returnDate = new DateTime();
            bool found = false;
            try
            {
                strError = "";
                using (SqlConnection connection = new SqlConnection(DatabaseCore.EasyBuild))
                using (SqlCommand cmd = new SqlCommand("prSEL_DefaultsLookupItem", connection)
                {
                    CommandType = CommandType.StoredProcedure
                })
                {
                    cmd.Parameters.AddWithValue("@Item", item);
                    cmd.Connection.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            if (reader["Dates"] == System.DBNull.Value) throw new EasyLinkException("Dates value not set for " + item + " in defaults table.");
                            returnDate =  Conversions.ToDate(reader["Dates"]);
                            found = true;
                        }
                    }
                }
                if (!found)
                {
                    throw new Exception("Could not find item : '" + item + "' in Defaults table.");
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                strError = "Defaults table error : " + exception.Message;
                ProjectData.ClearProjectError();
            }
            return returnDate;
        }

        public static void SaveNumberToDefaults(string item, float number)
        {
            using (SqlConnection connection = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prUPD_DefaultsNumberByItem", connection)
            {
                CommandType = CommandType.StoredProcedure
            })
            {
                cmd.Parameters.AddWithValue("@Item", item);
                cmd.Parameters.AddWithValue("@Number", number);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static string GetTextFromDefaultsByRecordID(int recordID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_DefaultByID", cn))
            {
                cmd.Parameters.AddWithValue("@RowID", recordID );
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection.Open();
                return Conversions.ToString(cmd.ExecuteScalar());
            }
        }
    }
}
