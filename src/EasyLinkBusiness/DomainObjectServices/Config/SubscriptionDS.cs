using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class SubscriptionDS
    {
        #region Defining Member Variables

        private int mUserID;
        private int? mSessionID;

        #endregion

        #region Constructors

        public SubscriptionDS(int userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        #endregion

        #region Subscriptions Repository Queries

        public List<EasyLinkKVP<int, string>> GetSubscriptionsForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> retSubscriptions = new List<EasyLinkKVP<int, string>>();

            if (addBlank)
                retSubscriptions.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Account.MenuSubscriptionRepository repSubscriptions = new DataAccess.Repository.Account.MenuSubscriptionRepository(unitOfWork);

                var dbSubscriptions = repSubscriptions.GetQuery().OrderBy(s => s.ListOrder).Select(s => new EasyLinkKVP<int, string> { Key = s.ID, Value = s.Name }).ToList();
                retSubscriptions.AddRange(dbSubscriptions);
            }

            return retSubscriptions;
        }

        public MenuDALDEFENSubscription GetSubscription(int subscriptionID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Account.MenuSubscriptionRepository repSubscription = new DataAccess.Repository.Account.MenuSubscriptionRepository(unitOfWork);                

                return repSubscription.getEntityByID(subscriptionID);
            }
        }

        public MenuDALDEFENSubscription UpdateSubscription(int subscriptionID, string name, 
            string description, int listOrder, bool status, string emailSubject, Enums.UserPermissions? permissionID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Account.MenuSubscriptionRepository repSubscription = new DataAccess.Repository.Account.MenuSubscriptionRepository(unitOfWork);

                MenuDALDEFENSubscription retSubscription = repSubscription.Update(subscriptionID, name, description, status, listOrder, permissionID, emailSubject);
                
                unitOfWork.SaveAllChanges();

                return retSubscription;
            }
        }

        public List<MenuDALDEFENSubscription> GetActiveSubscriptions()
        {
            List<MenuDALDEFENSubscription> retSubs;
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Account.MenuSubscriptionRepository repSubscription = new DataAccess.Repository.Account.MenuSubscriptionRepository(unitOfWork);
                retSubs = repSubscription.GetQuery().Where(s => s.Status).OrderBy(s => s.ListOrder).ToList();
            }
            return retSubs;
        }

        public bool CheckSubscriptionHasSubscribers(Enums.EmailSubscriptions subscriptionID)
        {
            bool retResult;
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                int convertedSubscriptionInt = (int) subscriptionID;
                DataAccess.Repository.Account.MenuSubscriptionRepository repSubscription = new DataAccess.Repository.Account.MenuSubscriptionRepository(unitOfWork);
                DataAccess.Repository.Account.SubscriptionUserRepository repSubscriptionUser = new DataAccess.Repository.Account.SubscriptionUserRepository(unitOfWork);
                int? permissionID = repSubscription.GetQueryByID(convertedSubscriptionInt).Select(s => s.UserPermissionID).FirstOrDefault();
                retResult = repSubscriptionUser.GetSubscribersQuery(convertedSubscriptionInt, permissionID).Any();
            }
            return retResult;
        }

        #endregion        
    }
}
