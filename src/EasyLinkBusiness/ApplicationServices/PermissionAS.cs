using System;
using System.Linq;
using System.Collections.Generic;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.Account;
using System.Data;

namespace EasyLinkBusiness.ApplicationServices
{
    public class PermissionAS
    {
        public PermissionAS()
        {
        }

        public static bool GetUserVendorClient(int userID, ref int vendorID, ref int clientID)
        {
            using (var unit = new DataAccess.UnitOfWorkMC())
            {
                var userRepo = new UserRepository(unit);
                var userData = userRepo.GetQueryByID(userID)
                    .Select(_u => new { _u.ClientCompanyID, _u.VendorID })
                    .FirstOrDefault();
                if (userData == null)
                    throw new NullReferenceException("User not found for ID: " + userID.ToString());

                vendorID = 0;
                clientID = 0;

                if (userData.VendorID != null)
                    vendorID = userData.VendorID.Value;

                if (PermissionAS.CheckIfInternalJALVIRENVendor(vendorID))
                    vendorID = 0;

                if (userData.ClientCompanyID != null)
                    clientID = userData.ClientCompanyID.Value;

                if (vendorID == 0 && clientID == 0)
                    return false;
                else
                    return true;
            }
        }

        public static bool CheckIfInternalJALVIRENVendor(int vendorID)
        {
            using (var unit = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.Admin.VendorConfigurationRepository repo =
                    new DataAccess.Repository.Admin.VendorConfigurationRepository(unit);
                var v = repo.getEntityByID(vendorID);
                if (v == null)
                    return false;
                return v.InternalJALVIRENVendor;
            }
        }

        public static DataTable CreateMainMenuPermissionsKeyList()
        {
            DataTable dt = Functions.CreateKeyList();

            AddPermissionToList(dt, Enums.UserPermissions.ViewJobList);
            AddPermissionToList(dt, Enums.UserPermissions.JobList);
            AddPermissionToList(dt, Enums.UserPermissions.ViewClientsJobStats);
            AddPermissionToList(dt, Enums.UserPermissions.ViewClientProducts);
            AddPermissionToList(dt, Enums.UserPermissions.ViewPerformanceDashboard);
            AddPermissionToList(dt, Enums.UserPermissions.ViewFindAJob);
            AddPermissionToList(dt, Enums.UserPermissions.ViewCreateJob);
            return dt;
        }

        private static void AddPermissionToList(DataTable dt, Enums.UserPermissions p)
        {
            DataRow dr = dt.NewRow();
            dr["ID"] = p;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// HasPermission. This function allows you to check if a user
        /// has a certain permission.
        /// </summary>
        /// <param name="permissionList">Users Permission List. Retrieved using GetUserPermissions</param>
        /// <param name="permission">The permission ID to check</param>
        public static bool HasPermission(List<Enums.UserPermissions> permissionList, Enums.UserPermissions permission)
        {
            if (permissionList == null) return false;
            return permissionList.Find(x => x == permission) != 0 ? true : false;
        }

        public static int GetEasyBuildUserID(int userID)
        {
            return EasyLinkBusiness.UserData.AdminUser.GetEasyBuildUserID(userID);
        }

        public static bool CheckUserExists(int userID)
        {
            EasyLinkBusiness.UserData.AdminUser user = new EasyLinkBusiness.UserData.AdminUser(userID);
            user.LoadUser();
            if (string.IsNullOrEmpty(user.LoginName))
                return false;
            else
                return true;
        }

        public static bool IsUserSuperuser(int userID)
        {
            DataTable dt = Functions.CreateKeyList();
            AddPermissionToList(dt, Enums.UserPermissions.AnonymousManageUsers);
            var perms = EasyLinkBusiness.UserData.UserAdminPermissions.GetUserPermissions(userID, dt);
            return perms.Any();
        }

        public static EasyLinkKVP<bool, string> CheckPermissionValid(int permissionID)
        {
            EasyLinkKVP<bool, string> result = new EasyLinkKVP<bool, string>();
            if (Enum.IsDefined(typeof(Enums.UserPermissions), permissionID))
            {
                result.Key = true;
                result.Value = ((Enums.UserPermissions)permissionID).ToString();
            }
            else
            {
                result.Key = false;
                result.Value = string.Empty;
            }
            return result;
        }

        public static bool CheckUserPermission(int userID, Enums.UserPermissions permissionID)
        {
            using (var unit = new DataAccess.UnitOfWorkMC())
            {
                UserRepository repo = new UserRepository(unit);
                return repo.GetUserPermissionAllocated(userID, permissionID);
            }
        }
    }
}
