using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.ApplicationServices
{
    public class SubscriptionAS
    {
        public SubscriptionAS()
        {

        }



        /// <summary>
        /// Gets the subscription which relates the user permission ID and the redundant UserTypeID tables.
        /// </summary>
        public static MenuDALDEFENSubscription GetSubscription(EmailSubscriptions subscriptionID)
        {
            MenuDALDEFENSubscription result;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                MenuSubscriptionRepository subRepo = new MenuSubscriptionRepository(db);
                result = subRepo.getEntityByID((int)subscriptionID);
            }
            return result;
        }

        public static List<string> GetSubscriberEmails(EmailSubscriptions subscriptionID)
        {
            List<string> results;

            using (UnitOfWorkMC db = new UnitOfWorkMC())
            {
                int subscriptionIDNum = (int)subscriptionID;
                MenuSubscriptionRepository subRepo = new MenuSubscriptionRepository(db);
                SubscriptionUserRepository subscribersRepo = new SubscriptionUserRepository(db);
                int? compatibleUserTypeID = subRepo
                                           .GetQueryByID(subscriptionIDNum)
                                           .Select(s => s.UserPermissionID)
                                           .FirstOrDefault();
                results = subscribersRepo
                                          .GetSubscribersQuery(subscriptionIDNum, compatibleUserTypeID)
                                          .Select(s => s.Users1.Email)
                                          .ToList();
            }
            return results;
        }
    }
}
