using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.AdminData
{
    public class Company
    {
        public static byte[] GetJALVIRENLogo()
        {
            byte[] logo = null;

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_CompanyLogoByCompanyID", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Connection.Open();
                    myCommand.Parameters.AddWithValue("@CompanyID", 29);
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (myReader.Read())
                        {
                            if (!Information.IsDBNull(myReader["Logo"]))
                                logo = (byte[])myReader["Logo"];
                        }
                    }
                }
            }

            return logo;

        }

        public struct CompanyInfo
        {
            public string ACN;
            public string LetterHeadName;
            public string Name;
            public string Address;
            public string Phone;
            public string PhoneInternal;
            public string Fax;
            public string logoURL;

            public CompanyInfo(string acn, string fullName) : this()
            {
                ACN = acn;
                LetterHeadName = fullName;
            }

            public void ReplaceContactsWithMagicJALVIREN()
            {
                Phone = "03 5550 0100";
                Fax = "03 5550 0101";
            }
        }

        public static CompanyInfo GetCompanyInfo(int companyID)
        {
            var info = new CompanyInfo();
            info.logoURL = "images/JALVIRENEmailLogo.png";

            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_CompanyByID", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@ID", companyID);
                    myCommand.Connection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (myReader.Read())
                        {
                            info.Name = (Information.IsDBNull(myReader["Name"]) ? string.Empty : myReader["Name"]).ToString();
                            info.ACN = (Information.IsDBNull(myReader["ACN"]) ? string.Empty : myReader["ACN"]).ToString();
                            info.Phone = (Information.IsDBNull(myReader["Phone"]) ? string.Empty : myReader["Phone"]).ToString();
                            info.PhoneInternal = (Information.IsDBNull(myReader["PhoneInternal"]) ? string.Empty : myReader["PhoneInternal"]).ToString();
                            info.Fax = (Information.IsDBNull(myReader["Fax"]) ? string.Empty : myReader["Fax"]).ToString();
                            var _streetNumber = (Information.IsDBNull(myReader["StreetNumber"]) ? string.Empty : myReader["StreetNumber"]).ToString();
                            var _streetName = (Information.IsDBNull(myReader["StreetName"]) ? string.Empty : myReader["StreetName"]).ToString();
                            var _streetType = (Information.IsDBNull(myReader["StreetType"]) ? string.Empty : myReader["StreetType"]).ToString();
                            var _suburb = (Information.IsDBNull(myReader["Suburb"]) ? string.Empty : myReader["Suburb"]).ToString();
                            var _state = (Information.IsDBNull(myReader["State"]) ? string.Empty : myReader["State"]).ToString();
                            var _postcode = (Information.IsDBNull(myReader["PostCode"]) ? string.Empty : myReader["PostCode"]).ToString();
                            info.Address = _streetNumber + " " + _streetName + " " + _streetType + " " + _suburb + ", " + _state + " " + _postcode;
                            info.LetterHeadName = (Information.IsDBNull(myReader["LetterheadName"]) ? string.Empty : myReader["LetterheadName"]).ToString();
                        }
                    }
                }
            }

            return info;
        }

        public static bool GetCompanyStormMode(int companyID)
        {
            bool isCompanyInStormMode = false;
            using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand myCommand = new SqlCommand("prSEL_CompanyByID", myConnection))
                {
                    myCommand.CommandType = CommandType.StoredProcedure;
                    myCommand.Parameters.AddWithValue("@ID", companyID);
                    myCommand.Connection.Open();
                    using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (myReader.Read())
                        {
                            isCompanyInStormMode = !Information.IsDBNull(myReader["StormMode"]) && Conversions.ToBoolean(myReader["StormMode"]);
                        }
                    }
                }
            }
            return isCompanyInStormMode;
        }

        public static string GetMMSCredentials(ref string username, ref string pwd, int? CompanyID = null)
        {
            string returnMSG = "";

            try
            {
                using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand myCommand = new SqlCommand("prSEL_CompanyByID", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Connection.Open();
                        myCommand.Parameters.Add("@ID", SqlDbType.Int);
                        if (CompanyID != null)
                            myCommand.Parameters["@ID"].Value = CompanyID;
                        else
                        {
                            myCommand.Parameters["@ID"].Value = 29;
                        }


                        using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            if (myReader.Read())
                            {
                                username = myReader["MMSUsername"].ToString();
                                pwd = myReader["MMSPassword"].ToString();
                            }
                            else
                            {
                                returnMSG = "Could not find MMS Login Credentials.";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                returnMSG = "An error occurred whilst getting the MMS Credentials: " + ex.Message;
            }
            return returnMSG;
        }

        public static string GetSMSCredentials(ref string proxyUname, ref string proxyPwd, ref string username, ref string pwd, int? CompanyID = null)
        {
            string returnMSG = "";
            proxyPwd = string.Empty;
            proxyUname = string.Empty;
            try
            {
                using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand myCommand = new SqlCommand("prSEL_CompanyByID", myConnection))
                    {
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Connection.Open();

                        myCommand.Parameters.Add("@ID", SqlDbType.Int);
                        if (CompanyID != null)
                            myCommand.Parameters["@ID"].Value = CompanyID;
                        else
                        {
                            myCommand.Parameters["@ID"].Value = 29;
                        }

                        using (SqlDataReader myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            if (myReader.Read())
                            {
                                username = myReader["SMSUsername"].ToString();
                                pwd = myReader["SMSPassword"].ToString();
                            }
                            else
                            {
                                returnMSG = "Could not find SMS Login Credentials.";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                returnMSG = "An error occurred whilst getting the SMS Credentials: " + ex.Message;
            }
            return returnMSG;
        }
    }
}
