using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.UserData
{
    /// <summary>
    /// A user of the EasyLink sites (Users), and its EasyBuild employee (Employees, by login name)
    /// </summary>
    public class AdminUser
    {
        public int ID;
        public string LoginName = string.Empty;
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string Mobile = string.Empty;
        public string Phone = string.Empty;
        public string Email = string.Empty;

        public AdminUser(int userID)
        {
            ID = userID;
        }

        public void LoadUser()
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_DALDEFENUserByID", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ID", ID);
                    cmd.Connection.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdr.Read())
                        {
                            LoginName = (Information.IsDBNull(rdr["UserID"]) ? string.Empty : rdr["UserID"]).ToString();
                            FirstName = (Information.IsDBNull(rdr["FirstName"]) ? string.Empty : rdr["FirstName"]).ToString();
                            LastName = (Information.IsDBNull(rdr["LastName"]) ? string.Empty : rdr["LastName"]).ToString();
                            Mobile = (Information.IsDBNull(rdr["Mobile"]) ? string.Empty : rdr["Mobile"]).ToString();
                            Phone = (Information.IsDBNull(rdr["Phone"]) ? string.Empty : rdr["Phone"]).ToString();
                            Email = (Information.IsDBNull(rdr["Email"]) ? string.Empty : rdr["Email"]).ToString();
                        }
                    }
                }
            }
        }

        public static string GetLoginName(int userID)
        {
            AdminUser user = new AdminUser(userID);
            user.LoadUser();
            return user.LoginName;
        }

        /// <summary>
        /// The EasyBuild employee (Employees.RecordID) of a user; 0 if it has none
        /// </summary>
        public static int GetEasyBuildUserID(int userID)
        {
            object o = GetScalar("prSEL_DALDEFENUserEasyBuildID", userID);
            return (o == null || Information.IsDBNull(o)) ? 0 : Conversions.ToInteger(o);
        }

        public static decimal? GetEmployeeHourlyRate(int userID)
        {
            object o = GetScalar("prSEL_DALDEFENUserHourlyRate", userID);
            return (o == null || Information.IsDBNull(o)) ? (decimal?)null : Conversions.ToDecimal(o);
        }

        public static void SetLastLoggedIn(int userID, DateTime lastLoggedIn)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prUPD_DALDEFENUserLastLoggedIn", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UserID", userID);
                    cmd.Parameters.AddWithValue("@LastLoggedIn", lastLoggedIn);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Stores a new salt and the salted SHA256 hash of the password (as LoginDetails validates it)
        /// </summary>
        public static void UpdateUserPassword(string password, int userID)
        {
            string salt = GetNewSalt();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prUPD_DALDEFENUserPassword", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UserID", userID);
                    cmd.Parameters.AddWithValue("@Password", HashPassword(salt, password));
                    cmd.Parameters.AddWithValue("@Salt", salt);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static string GetNewSalt()
        {
            byte[] data = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(data);
            }
            return ToHex(data);
        }

        public static string HashPassword(string salt, string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password)));
            }
        }

        /// <summary>
        /// The name and mobile of the manager on call (Users.ManagementOnCall)
        /// </summary>
        public static void GetManagerOnCall(ref string name, ref string mobile)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_DALDEFENUserManagerOnCall", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection.Open();
                    using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (rdr.Read())
                        {
                            name = (Information.IsDBNull(rdr["FirstName"]) ? string.Empty : rdr["FirstName"]).ToString() + " " +
                                (Information.IsDBNull(rdr["LastName"]) ? string.Empty : rdr["LastName"]).ToString();
                            mobile = (Information.IsDBNull(rdr["Mobile"]) ? string.Empty : rdr["Mobile"]).ToString();
                        }
                    }
                }
            }
        }

        private static object GetScalar(string procedure, int userID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand(procedure, cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UserID", userID);
                    cmd.Connection.Open();
                    return cmd.ExecuteScalar();
                }
            }
        }

        private static string ToHex(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
