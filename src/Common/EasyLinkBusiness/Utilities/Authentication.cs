using System;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EHAApplication = EasyLinkGlobals.Enums.EHAApplication;
using UserPermissions = EasyLinkGlobals.Enums.UserPermissions;
using SessionTokenState = EasyLinkGlobals.Enums.SessionTokenState;
using EasyLinkGlobals;

namespace EasyLinkBusiness.Utilities
{
    public class Authentication
    {
        #region Constants
        private const int SessionLifetimeMinutes = 960; //16 hours in minutes
        private const int SessionFreshnessThresholdInMinutes = 500; //if client does not update session within this threshold time, a new session token is generated
        #endregion

        #region Constructor
        public Authentication()
        {

        }
        #endregion

        #region Public Methods
        public static string CreateSession(int userID, EHAApplication application)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EntityServices.Account.UserES usrBus = new EntityServices.Account.UserES(uow);
                Models.EHAToken token = usrBus.CreateNewToken(userID, application);
                uow.SaveAllChanges();
                if (token != null)
                {
                    return token.Token;
                }
                else
                {
                    throw new EasyLinkException("Unable to generate login token");
                }
            }
        }

        public static string CreateSessionIfRequired(int userID, EHAApplication application)
        {
            bool isTokenOld = false;
            Models.EHAToken dbToken = null;

            try
            {
                dbToken = GetCurrentTokenObject(userID, application);

                if (DateTime.Compare(dbToken.LastAccessed.AddMinutes(SessionFreshnessThresholdInMinutes), DateTime.Now) < 0)
                {
                    //get a new token if old one is no longer fresh
                    isTokenOld = true;
                }
            }
            catch (EasyLinkException)
            {
                isTokenOld = true;
            }

            if (isTokenOld)
            {
                return CreateSession(userID, application);
            }
            else
            {
                return dbToken.Token;
            }
        }

        public static bool Authenticate(int userID, string token, EHAApplication application, ref int? sessionID)
        {
            //By setting sessionID to nullable we are trying to avoid setting any default value as sessionID

            sessionID = null;
            if (userID == 0 || string.IsNullOrWhiteSpace(token))
            {
                return false;
            }

            //Check if there is a session associated with this user
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository repo = new UserRepository(uow);
                Models.EHAToken dbToken = repo.GetLatestTokenByUserID(userID, application);

                if (dbToken == null)
                {
                    return false;
                }

                //if the provided token is same as the one in DB (last assigned to this user)
                if (token.Equals(dbToken.Token, StringComparison.CurrentCultureIgnoreCase))
                {
                    //check to if session has not expired
                    if (DateTime.Compare(dbToken.LastAccessed.AddMinutes(SessionLifetimeMinutes), DateTime.Now) > 0)
                    {
                        sessionID = dbToken.TokenID;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        public static bool Authenticate(int userID, string token, UserPermissions permission, EHAApplication application, ref int? sessionID)
        {
            bool isAuthenticated = Authenticate(userID, token, application, ref sessionID);
            if (isAuthenticated)
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    UserRepository repo = new UserRepository(uow);
                    return repo.GetUserPermissionAllocated(userID, permission);
                }
            }
            else
            {
                return false;
            }
        }

        public static string GetCurrentToken(int userID, EHAApplication application)
        {
            return GetCurrentTokenObject(userID, application).Token;
        }

        public static bool AuthenticateRelaxed(int userID, string token, UserPermissions permission, EHAApplication application, ref int? sessionID)
        {
            bool isAuthenticated = AuthenticateRelaxed(userID, token, application, ref sessionID);
            if (isAuthenticated)
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    UserRepository repo = new UserRepository(uow);
                    return repo.GetUserPermissionAllocated(userID, permission);
                }
            }
            else
            {
                return false;
            }
        }

        public static bool AuthenticateRelaxed(int userID, string token, EHAApplication application, ref int? sessionID)
        {
            sessionID = null;
            if (userID == 0 || string.IsNullOrWhiteSpace(token))
            {
                return false;
            }

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository repo = new UserRepository(uow);
                Models.EHAToken dbToken = repo.GetTokenByUserIDToken(userID, application, token);
                if (dbToken == null)
                {
                    return false;
                }

                if (DateTime.Compare(dbToken.LastAccessed.AddMinutes(SessionLifetimeMinutes), DateTime.Now) > 0)
                {
                    sessionID = dbToken.TokenID;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        public static bool AuthenticateTimeless(int userID, string token, UserPermissions permission, EHAApplication application, ref int? sessionID)
        {
            bool isAuthenticated = AuthenticateTimeless(userID, token, application, ref sessionID);
            if (isAuthenticated)
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    UserRepository repo = new UserRepository(uow);
                    return repo.GetUserPermissionAllocated(userID, permission);
                }
            }
            else
            {
                return false;
            }
        }

        public static bool AuthenticateTimeless(int userID, string token, EHAApplication application, ref int? sessionID)
        {
            sessionID = null;
            if (userID == 0 || string.IsNullOrWhiteSpace(token))
            {
                return false;
            }

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository repo = new UserRepository(uow);
                Models.EHAToken dbToken = repo.GetTokenByUserIDToken(userID, application, token);
                if (dbToken == null)
                {
                    return false;
                }

                sessionID = dbToken.TokenID;
                return true;
            }
        }


        public static bool AuthenticateCustomSessionLife(int userID, string token, EHAApplication application, int sessionLifeInMinutes, ref int? sessionID, ref SessionTokenState sessionState)
        {
            sessionID = null;
            sessionState = SessionTokenState.Active;
            if (userID == 0 || string.IsNullOrWhiteSpace(token))
            {
                sessionState = SessionTokenState.NoTokenFound;
                return false;
            }

            //Check if there is a session associated with this user
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository repo = new UserRepository(uow);
                Models.EHAToken dbToken = repo.GetLatestTokenByUserID(userID, application);

                if (dbToken == null)
                {
                    sessionState = SessionTokenState.NoTokenFound;
                    return false;
                }

                //if the provided token is same as the one in DB (last assigned to this user)
                if (token.Equals(dbToken.Token, StringComparison.CurrentCultureIgnoreCase))
                {
                    //check to if session has not expired
                    if (DateTime.Compare(dbToken.LastAccessed.AddMinutes(sessionLifeInMinutes), DateTime.Now) > 0)
                    {
                        sessionID = dbToken.TokenID;
                        return true;
                    }
                    else
                    {
                        sessionState = SessionTokenState.Expired;
                        return false;
                    }
                }
                else
                {
                    sessionState = SessionTokenState.NoTokenFound;
                    return false;
                }
            }
        }

        public static bool AuthenticateCustomSessionLife(int userID, string token, UserPermissions permission, EHAApplication application, int sessionLifeInMinutes, ref int? sessionID, ref SessionTokenState sessionState)
        {
            bool isAuthenticated = AuthenticateCustomSessionLife(userID, token, application, sessionLifeInMinutes, ref sessionID, ref sessionState);
            if (isAuthenticated)
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    UserRepository repo = new UserRepository(uow);
                    if (repo.GetUserPermissionAllocated(userID, permission))
                    {
                        return true;
                    }
                    sessionState = SessionTokenState.PermissionDenied;
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Private Methods
        public static Models.EHAToken GetAuthenticatedCurrentTokenObject(int userID, string token, EHAApplication application)
        {
            Models.EHAToken dbToken = GetCurrentTokenObject(userID, application);

            if (token.Equals(dbToken.Token, StringComparison.CurrentCultureIgnoreCase))
            {
                return dbToken;
            }
            else
            {
                return null;
            }
        }

        private static Models.EHAToken GetCurrentTokenObject(int userID, EHAApplication application)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                UserRepository repo = new UserRepository(uow);
                Models.EHAToken dbToken = repo.GetLatestTokenByUserID(userID, application);

                if (dbToken == null)
                {
                    throw new EasyLinkException("Unable to get session token for userID : " + userID.ToString());
                }

                return dbToken;
            }
        }
        #endregion
    }
}
