using System;
using System.Linq;

using EasyLinkBusiness.UserData;

using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess.Repository.Account;
using System.Data.Entity;
using System.Security.Cryptography;

namespace EasyLinkBusiness.ApplicationServices
{
    public class UserAS
    {
        /// <summary>
        ///  Fetches the Hourly Rate of an employee.
        /// </summary>
        /// <param name="userID">The ID of the user to fetch.</param>
        /// <returns>The hourly rate of the user. Returns null if the user does not have an hourly rate set (or the user does not exist).</returns>
        public static decimal? GetEmployeeHourlyRate(int userID)
        {
            return AdminUser.GetEmployeeHourlyRate(userID);
        }

        /// <summary>
        /// Retrieves an email address for a user.
        /// </summary>
        /// <param name="userID">The ID of the user to retrieve.</param>
        /// <returns>An Email Address. Null if user not found.</returns>
        public static string GetEmailAddress(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                return userRepo.GetQueryByID(userID).Select(u => u.Email).FirstOrDefault();
            }
        }

        /// <summary>
        /// Retrieves the login name of a user.
        /// </summary>
        /// <param name="userID">The ID of the user to retrieve.</param>
        /// <returns>The login name of the user if found. Returns an empty string if not found.</returns>
        public static string GetLoginName(int userID)
        {
            return AdminUser.GetLoginName(userID);
        }

        /// <summary>
        /// Gets the full name of a user. "FirstName LastName".
        /// </summary>
        /// <param name="userID">The ID of the user to retrieve.</param>
        /// <returns>A user's full name.</returns>
        public static string GetFullName(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                return userRepo.GetQueryByID(userID).Select(u => u.FirstName + " " + u.LastName).FirstOrDefault();
            }
        }

        /// <summary>
        /// Generates a new password salt.
        /// </summary>
        /// <returns>A string containing the new salt.</returns>
        public static string GetNewSalt()
        {
            return AdminUser.GetNewSalt();
        }

        /// <summary>
        /// Creates a password hash from a string and a salt.
        /// </summary>
        /// <param name="salt">The salt used for hashing</param>
        /// <param name="password">The password to be hashed.</param>
        /// <returns>A string containing the hashed password.</returns>
        public static string HashPassword(string salt, string password)
        {
            return AdminUser.HashPassword(salt, password);
        }

        /// <summary>
        /// Retrieves a password's strength.
        /// </summary>
        /// <param name="password">The password to rate.</param>
        /// <returns>The password's strength.</returns>
        public static EasyLinkGlobals.Enums.PasswordStrength RatePassword(string password)
        {
            return Functions.RatePassword(password);
        }

        public static EasyLinkKVP<int, int?> GetIDClientIDForUsername(string username)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);

                var query = userRepo.GetQueryByActiveUsername(username);
                var results = query.Select(u => new EasyLinkKVP<int, int?>() { Key = u.ID, Value = u.ClientCompanyID });
                return results.First();
            }
        }

        /// <summary>
        /// Retrieves a user ID given a username.
        /// </summary>
        /// <param name="username">The username to find.</param>
        /// <returns>The corresponding user id or null if not found.</returns>
        public static int? GetUserIDByUsername(string username)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                int userID = userRepo.GetQueryByUsername(username).Select(u => u.ID).FirstOrDefault();
                return (userID == 0 ? null : (int?)userID);
            }
        }
        /// <summary>
        /// Gets the configured session length of a user
        /// </summary>
        /// <param name="userID">The user to retrieve</param>
        /// <returns>The length value set</returns>
        public static int? GetAPIUserSessionLength(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);

                int sessionLength = userRepo.GetQueryByID(userID).Include(u => u.EHAUserAPI).Where(u => u.EHAUserAPI != null).Select(u => u.EHAUserAPI.SessionLength).FirstOrDefault();
                return (sessionLength == 0 ? null : (int?)sessionLength);
            }
        }

        /// <summary>
        /// Returns the userID of user who is currently on call for management. 
        /// </summary>
        /// <returns>userID with mgt on call. otherwise null. if more than 1 user found, gets first one.</returns>
        public static EasyLinkKVP<int, string> GetManagerOnCallUserIDAndEmail()
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                var mgrUser = userRepo.GetQuery().Where(u => u.ManagementOnCall.HasValue && u.ManagementOnCall.Value == 1).Select(u => new EasyLinkKVP<int, string>() { Key = u.ID, Value = u.Email }).FirstOrDefault();
                return mgrUser;
            }
        }

        /// <summary>
        /// Retrieves the client company ID for a given user.
        /// </summary>
        /// <param name="userID">The ID of the user to retrieve.</param>
        /// <returns>The ID of the user's client company.</returns>
        public static int? GetClientCompanyID(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);

                int? cacheClientCompanyID = userRepo.GetQueryByID(userID).Select(u => u.ClientCompanyID).FirstOrDefault();
                 
                return cacheClientCompanyID;
            }
        }

        /// <summary>
        /// Retrieves the vendor ID for a given user.
        /// </summary>
        /// <param name="userID">The ID of the user to retrieve.</param>
        /// <returns>The ID for the user's vendor, or null if it does not apply. Returns null also if the user does not exist.</returns>
        public static int? GetVendorID(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);

                int? cacheVendorID = userRepo.GetQueryByID(userID).Select(u => u.VendorID).FirstOrDefault();
                return cacheVendorID;
            }
        }

        /// <summary>
        /// Retrieves the vendor ID for a given user if it's not an internal vendor.
        /// </summary>
        /// <param name="userID">The ID of the user to retrieve.</param>
        /// <returns>The ID for the user's vendor, or null if it does not apply. Returns null also if the user does not exist. Returns null also if the vendor is internal JALVIREN.</returns>
        public static int? GetVendorIDIfNotInternalVendor(int userID)
        {
            int? vendorID = GetVendorID(userID);
            if (vendorID != null)
                if (PermissionAS.CheckIfInternalJALVIRENVendor(vendorID.Value))
                    return null;
            return vendorID;
        }

        public static bool HasInternalVendor(int userID)
        {
            int? vendorID = GetVendorID(userID);
            if (vendorID == null) return false;
            return PermissionAS.CheckIfInternalJALVIRENVendor(vendorID.Value);
        }

        /// <summary>
        /// Retrieves the user's first login date today if any.
        /// </summary>
        /// <param name="userID">User's ID to check.</param>
        /// <returns>The date if found. Null if no logins today or if user is not found.</returns>
        /// <remarks>Checks for first login today of any application. (Checks across iPad and Web Login and Web API)</remarks>
        public static DateTime? GetAllSystemsFirstLoginToday(int userID)
        {
            DateTime today = DateTime.Today;
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                TokenRepository tokenRepo = new TokenRepository(uow);

                //get iPad logins for user.
                var query = userRepo.GetQueryByID(userID);
                DateTime? iPadLoginToday = query.Select(u => u.LastLoggedInIpad).FirstOrDefault();
                if (iPadLoginToday != null && iPadLoginToday < today)
                    iPadLoginToday = null;

                //get web logins for user
                var webLogins = tokenRepo.GetQueryByUserID(userID).Where(t => t.LastAccessed > today);
                DateTime? webLoginToday = webLogins.Select(t => t.LastAccessed).FirstOrDefault();
                if (webLoginToday != null && webLoginToday.Equals(DateTime.MinValue))
                    webLoginToday = null;

                if (iPadLoginToday == null && webLoginToday == null)
                    return null;

                //get which ever was the earliest
                if (webLoginToday != null)
                {
                    if (iPadLoginToday != null)
                    {
                        if (webLoginToday.Value < iPadLoginToday.Value)
                            return webLoginToday;
                        else
                            return iPadLoginToday;
                    }
                    else
                        return webLoginToday;
                }
                else
                    return iPadLoginToday;
            }
        }

        /// <summary>
        /// Retrieves if a user's latest photo has been cleared for release.
        /// </summary>
        /// <param name="userID">The user to retrieve.</param>
        /// <returns>True if cleared for release.</returns>
        public static bool GetUserImageClearedForRelease(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                var cleared = userRepo.GetQueryByID(userID).Select(u => u.ImageClearedForRelease).FirstOrDefault();
                return cleared;
            }
        }

        /// <summary>
        /// Retrieves a user's latest photo if exists.
        /// </summary>
        /// <param name="userID">The user to retrieve for.</param>
        /// <returns>The image if exists.</returns>
        public static byte[] GetUserImage(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);

                EHAUserPhoto userPhoto = userRepo.GetUserPhoto(userID);
                if (userPhoto == null) return null;

                return userPhoto.Photo;
            }
        }

        #region PROTECTED INTERNAL

        /// <summary>
        /// Retrieves a user by ID.
        /// </summary>
        /// <param name="userID">The user's ID to retrieve.</param>
        /// <returns>The user if found.</returns>
        protected internal static Models.Users GetUser(int userID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                return userRepo.getEntityByID(userID);
            }
        }
        /// <summary>
        /// Retrieves the user's last logged in timestamp.
        /// </summary>
        /// <param name="userID">The user's ID.</param>
        /// <param name="appID">The appID which corresponds to the token to be retrieved.</param>
        /// <returns>A datetime. Null if token not found for user.</returns>
        protected internal static DateTime? GetUserLastLoggedIn(int userID, Enums.EHAApplication appID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository userRepo = new UserRepository(uow);
                var token = userRepo.GetLatestTokenByUserID(userID, appID);
                if (token == null)
                    return null;
                return token.LastAccessed;
            }
        }

        #endregion
    }
}
