using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Account
{
    public class SubscriptionUserRepository : RepositoryMS<EHASubscriptionUser>
    {
        public SubscriptionUserRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public override EHASubscriptionUser getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHASubscriptionUser> GetQueryByID(int id)
        {
            return GetQuery().Where(su => su.ID == id);
        }

        public IQueryable<EHASubscriptionUser> GetSubscribersQuery(int subscriptionID, int? permissionID)
        {
            IQueryable<EHASubscriptionUser> query = GetQuery().Where(su => su.SubscriptionID == subscriptionID && su.MenuDALDEFENSubscription.Status);
            query = query.Where(su => su.Users1.Email != null && su.Users1.Status.HasValue && su.Users1.Status.Value == true);
            if (permissionID.HasValue)
                query = query.Where(su => su.Users1.EHAUserPermission.Where(p => p.PermissionDetailID == permissionID.Value).Any());

            return query;
        }

        protected internal IQueryable<EHASubscriptionUser> GetQuery()
        {
            return Context<EasyLinkEntities>().EHASubscriptionUser.Select(_su => _su);
        }

        protected internal IQueryable<EHASubscriptionUser> GetQueryByActiveUserID(int userID)
        {
            return GetQuery().Where(su => su.MenuDALDEFENSubscription.Status && su.UserID == userID);
        }



        protected internal IQueryable<EHASubscriptionUser> GetQueryByUserIDSubsID(int userID, int subscriptionID)
        {
            return GetQuery().Where(su => su.UserID == userID && su.SubscriptionID == subscriptionID);
        }

        protected internal EHASubscriptionUser Add(int userID, int subscriptionID, int addedByUserID)
        {
            EHASubscriptionUser entity = new EHASubscriptionUser();
            entity.UserID = userID;
            entity.SubscriptionID = subscriptionID;
            entity.InsertedByID = addedByUserID;
            entity.InsertedDate = DateTime.Now;

            Context<EasyLinkEntities>().EHASubscriptionUser.Add(entity);
            return entity;
        }

        protected internal EHASubscriptionUser Delete(int userID, int subscriptionID)
        {
            List<EHASubscriptionUser> items = GetQueryByUserIDSubsID(userID, subscriptionID).ToList();
            if (items != null)
            {
                Context<EasyLinkEntities>().EHASubscriptionUser.RemoveRange(items);
                return items.FirstOrDefault();
            }

            return null;

        }
    }
}
