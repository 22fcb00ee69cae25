using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.UserData
{
    public class UserAdminPermissions
    {
        public static List<Permission> GetAllUserPermissions(int userID, UserMode mode)
        {
            var items = new List<Permission>();

            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAUserPermission", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@UserID", userID);
                    cmd.Parameters.AddWithValue("@TypeID", (int)mode);

                    cmd.Connection.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            var perm = new Permission();

                            var perms = Convert.ToInt32(dr["ID"]);
                            perm.PermissionName = dr["Name"].ToString();

                            var head = Convert.ToInt32(dr["HeaderID"]);
                            perm.GroupName = dr["GroupName"].ToString();

                            perm.UserID = Conversions.ToInteger(Information.IsDBNull(dr["UserID"]) ? 0 : dr["UserID"]);

                            if (Enum.IsDefined(typeof(UserPermissions), perms))
                            {
                                perm.PermissionID = (UserPermissions)perms;
                            }
                            else
                            {
                                throw new TypeLoadException("User Permission loaded from database not in UserPermissions enum. Value : " + perms);
                            }
                            if (Enum.IsDefined(typeof(UserPermissionHeaders), head))
                            {
                                perm.GroupID = (UserPermissionHeaders)head;
                            }
                            else
                            {
                                throw new TypeLoadException("User Permission Header loaded from database not in UserPermissionHeaders enum. Value : " + head);
                            }

                            items.Add(perm);
                        }
                    }
                }
            }

            return items;
        }

        public class Permission
        {
            public UserPermissions PermissionID;
            public string PermissionName;
            public UserPermissionHeaders GroupID;
            public string GroupName;
            public int UserID;
        }

        public static string Save(DataTable newPermissions, DataTable removePermissions, int changedBy, int userID)
        {
            var ret = "";
            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction trans = cn.BeginTransaction())
                {
                    try
                    {
                        SaveNew(newPermissions, userID, cn, trans);
                        SaveAuditHistory(newPermissions, changedBy, 1, userID, cn, trans);
                        DeleteRemoved(removePermissions, userID, cn, trans);
                        SaveAuditHistory(removePermissions, changedBy, 2, userID, cn, trans);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        ret = "Internal error saving permissions : " + ex.Message;
                    }
                }
            }
            return ret;
        }

        private static void SaveNew(DataTable newPermissions, int userID, SqlConnection cn, SqlTransaction trans)
        {
            using (SqlCommand cmd = new SqlCommand("prINS_EHAUserPermission", cn))
            {
                cmd.Transaction = trans;                

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UserID", userID);
                var prm = new SqlParameter("@Permissions", SqlDbType.Structured);
                prm.Value = newPermissions;

                cmd.Parameters.Add(prm);
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                cmd.ExecuteNonQuery();
            }
        }
        private static void DeleteRemoved(DataTable removePermissions, int userID, SqlConnection cn, SqlTransaction trans)
        {
            using (SqlCommand cmd = new SqlCommand("prDEL_EHAUserPermission", cn))
            {
                cmd.Transaction = trans;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UserID", userID);
                var prm = new SqlParameter("@Permissions", SqlDbType.Structured);
                prm.Value = removePermissions;

                cmd.Parameters.Add(prm);

                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                cmd.ExecuteNonQuery();


            }
        }
        private static void SaveAuditHistory(DataTable changedPermissions, int changedBy, int action, int userID, SqlConnection cn, SqlTransaction trans)
        {
            using (SqlCommand cmd = new SqlCommand("prINS_EHAUserPermissionHistory", cn))
            {
                cmd.Transaction = trans;                

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UserID", userID);
                cmd.Parameters.AddWithValue("@ChangedBy", changedBy);
                cmd.Parameters.AddWithValue("@Action", action);
                var prm = new SqlParameter("@Permissions", SqlDbType.Structured);
                prm.Value = changedPermissions;

                cmd.Parameters.Add(prm);

                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                cmd.ExecuteNonQuery();
            }
        }
        public static DataTable GetAuditHistory(int userID, string sortColumn, string sortDir, UserMode mode)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAUserPermissionHistory", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@UserID", userID);
                    cmd.Parameters.AddWithValue("@TypeID", (int)mode);
                    cmd.Connection.Open();

                    using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                    {
                        adp.Fill(ds);
                    }
                }
            }

            if (sortColumn != "")
                ds.Tables[0].DefaultView.Sort = sortColumn + " " + sortDir;

            return ds.Tables[0];
        }

        public static List<UserPermissions> GetUserPermissions(int userID, UserPermissionHeaders headerID)
        {
            var items = new List<UserPermissions>();

            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAUserPermission", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@UserID", userID);
                    cmd.Parameters.AddWithValue("@HeaderID", (int)headerID);

                    cmd.Connection.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            var perms = Convert.ToInt32(dr["ID"]);
                            if (Enum.IsDefined(typeof(UserPermissions), perms))
                            {
                                items.Add((UserPermissions)perms);
                            }
                            else
                            {
                                throw new TypeLoadException("User Permission loaded from database not in UserPermissions enum. Value : " + perms);
                            }
                        }
                    }
                }
            }

            return items;
        }

        public static List<UserPermissions> GetUserPermissions(int userID)
        {
            var items = new List<UserPermissions>();

            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAUserPermission", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@UserID", userID);
                    cmd.Parameters.AddWithValue("@TypeID", 1);

                    cmd.Connection.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            var perms = Convert.ToInt32(dr["ID"]);
                            if (Enum.IsDefined(typeof(UserPermissions), perms))
                            {
                                items.Add((UserPermissions)perms);
                            }
                            else
                            {
                                throw new TypeLoadException("User Permission loaded from database not in UserPermissions enum. Value : " + perms);
                            }
                        }
                    }
                }
            }

            return items;
        }

        public static List<UserPermissions> GetUserPermissions(int userID, DataTable permissions)
        {
            var items = new List<UserPermissions>();

            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAUserPermissionsByPermissionList", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@UserID", userID);
                    var prm = new SqlParameter("@Permissions", SqlDbType.Structured);
                    prm.Value = permissions;
                    cmd.Parameters.Add(prm);

                    cmd.Connection.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            var perms = Convert.ToInt32(dr["PermissionDetailID"]);
                            if (Enum.IsDefined(typeof(UserPermissions), perms))
                            {
                                items.Add((UserPermissions)perms);
                            }
                            else
                            {
                                throw new TypeLoadException("User Permission loaded from database not in UserPermissions enum. Value : " + perms);
                            }
                        }
                    }
                }
            }

            return items;
        }

        public static bool UserHasPermission(int userid, UserPermissions permission)
        {
            using (SqlConnection cn = new SqlConnection(EasyLinkBusiness.DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAUserPermission", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@UserID", userid);
                    cmd.Parameters.AddWithValue("@PermissionDetailID", (int)permission);

                    cmd.Connection.Open();

                    var scResult = cmd.ExecuteScalar();

                    if (scResult == null)
                        return false;

                    return true;
                }
            }
        }

    }
}
