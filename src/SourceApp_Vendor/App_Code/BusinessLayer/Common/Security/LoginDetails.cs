using System;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using UOWPatternLib;
using EasyLinkGlobals;
using EasyLinkBusiness.Models;
using System.Collections.Specialized;
using static EasyLinkGlobals.Enums;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.UserData
{
    public class LoginDetails
    {
        public LoginDetails()
            : base()
        {
        }

        #region "Methods"

        /// <summary>
        /// Validates a login against the stored SHA1 or salted SHA256 password hash.
        /// </summary>
        public static bool ValidateLogin(string userName, string password, ref NameValueCollection storedCredentials)
        {
            bool loginSuccess = false;

            /// Get login information from DB.
            storedCredentials = GetCredentials(userName);

            if (storedCredentials.Count > 0 && storedCredentials["Salt"].Equals(string.Empty))
            {
                if (ValidateBySHA1(password, storedCredentials))
                {
                    UpdatePassword(password, Conversions.ToInteger(storedCredentials["UserID"]));
                    loginSuccess = true;
                }
                else
                {
                    loginSuccess = false;
                }
            }
            else if (storedCredentials.Count > 0)
            {
                if (ValidateBySHA256(password, storedCredentials))
                {
                    loginSuccess = true;
                }
                else
                {
                    loginSuccess = false;
                }
            }
            else
            {
                loginSuccess = false;
            }

            if (loginSuccess)
            {
                /// Update date last logged in.
                AdminUser.SetLastLoggedIn(Conversions.ToInteger(storedCredentials["UserID"]), DateTime.Now);
                /// Add password rating object.
                storedCredentials.Add("Rating", ((int)Functions.RatePassword(password)).ToString());
            }

            return loginSuccess;
        }

        public static AdminUser GetValidUser(string username, ref int userID, ref bool userExists, ref bool emailExists)
        {
            string email = string.Empty;
            NameValueCollection storedcreditentials = GetCredentials(username);
            AdminUser adminUser = new AdminUser(userID);

            if (storedcreditentials.Count > 0)
            {
                try
                {
                    userID = Conversions.ToInteger(storedcreditentials["UserID"]);
                    adminUser.ID = userID;
                    adminUser.LoadUser();
                    email = adminUser.Email;
                    userExists = true;
                    emailExists = Functions.IsEmailAddress(email);
                }
                catch (Exception)
                {
                    userExists = false;
                    emailExists = false;
                    userID = 0;
                }
            }
            else
            {
                userExists = false;
                emailExists = false;
                userID = 0;
            }

            return adminUser;
        }

        public static string GenerateResetPasswordLink(int userID, string url)
        {
            string link = string.Empty;
            link = url.ToLower().Replace("login.aspx", string.Empty) + "Admin/ForgottenPassword.aspx?token={0}";
            string resetToken = AdminUser.GetNewSalt();
            resetToken = AdminUser.HashPassword(string.Empty, resetToken);
            link = string.Format(link, resetToken);
            DateTime resetDate = DateTime.Now.AddDays(1);
            SaveForgotPasswordToken(userID, resetToken, resetDate);
            return link;
        }

        public static void UpdateAcceptTerms(int UserID)
        {
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prUPD_DALDEFENUsersTerms", cn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UserID", UserID);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static bool GetUserIDFromToken(string token, ref int userID, ref DateTime expiry)
        {
            bool tokenExists = false;
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prSEL_DALDEFENUserByForgotPasswordToken", cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ForgotPasswordToken", token);
                    using (System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                    {
                        while (rdr.Read())
                        {
                            userID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(rdr["ID"]), 0, rdr["ID"]));
                            expiry = Conversions.ToDate(Interaction.IIf(Information.IsDBNull(rdr["ForgotTokenExpiry"]), DateTime.MinValue, rdr["ForgotTokenExpiry"]));
                            tokenExists = true;
                        }
                    }
                }
            }
            return tokenExists;
        }

        public static void SaveForgotPasswordToken(int userID, string token, DateTime? tokenExpiry)
        {
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                UpdateUserPasswordToken(cn, null, userID, token, tokenExpiry);
            }
        }

        #endregion

        #region Private Methods

        private static void UpdatePassword(string password, int userID)
        {
            AdminUser.UpdateUserPassword(password, userID);
        }

        private static bool ValidateBySHA1(string password, NameValueCollection storedCredentials)
        {
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(password); 
            data = sha.ComputeHash(data);
            string pwd = string.Empty;

            foreach (byte b in data)
            {
                pwd += b.ToString("x2");
            }

            if (storedCredentials["Password"].Equals(pwd))
                return true;
            else
                return false;
        }

        private static bool ValidateBySHA256(string password, NameValueCollection storedCredentials)
        {
            SHA256CryptoServiceProvider sha = new SHA256CryptoServiceProvider();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(storedCredentials["Salt"] + password);
            data = sha.ComputeHash(data);
            string pwd = string.Empty;

            foreach (byte b in data)
            {
                pwd += b.ToString("x2");
            }

            if (storedCredentials["Password"].Equals(pwd))
                return true;
            else
                return false;
        }

        private static NameValueCollection GetCredentials(string userName)
        {
            NameValueCollection nvp = new NameValueCollection();

            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prSEL_DALDEFENUserCredentials", cn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UserName", userName);
                    cmd.Parameters.AddWithValue("@Status", true);
                    cmd.Connection.Open();
                    using (System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                    {
                        while (rdr.Read())
                        {
                            nvp.Add("Password", rdr["Password"].ToString());
                            nvp.Add("Salt", ((Information.IsDBNull(rdr["Salt"])) ? string.Empty : rdr["Salt"]).ToString());
                            nvp.Add("UserID", rdr["ID"].ToString());
                            nvp.Add("UserName", rdr["UserID"].ToString());
                            nvp.Add("Terms", Conversions.ToBoolean(Information.IsDBNull(rdr["TermsAccepted"]) ? false : rdr["TermsAccepted"]).ToString());
                            nvp.Add("ClientID", (Information.IsDBNull(rdr["ClientCompanyID"]) ? 0 : rdr["ClientCompanyID"]).ToString());
                        }
                    }
                }
            }

            return nvp;
        }

        private static void UpdateUserPasswordToken(System.Data.SqlClient.SqlConnection cn, System.Data.SqlClient.SqlTransaction tr,
            int userID, string token, DateTime? expiry)
        {
            using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prUPD_DALDEFENUserForgotPassword", cn))
            {
                if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
                if (tr != null) cmd.Transaction = tr;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@UserID", userID);
                cmd.Parameters.AddWithValue("@ForgotPasswordToken", Interaction.IIf(String.IsNullOrEmpty(token), DBNull.Value, token));
                if (expiry.HasValue)
                    cmd.Parameters.AddWithValue("@TokenExpiry", expiry.Value);
                else
                    cmd.Parameters.AddWithValue("@TokenExpiry", DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
