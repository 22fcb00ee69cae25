using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using UOWPatternLib;


namespace EasyLinkBusiness.DataAccess.Repository.Account
{
    public class MenuSubscriptionRepository : RepositoryMS<MenuDALDEFENSubscription>
    {
        public MenuSubscriptionRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public override MenuDALDEFENSubscription getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuDALDEFENSubscription> GetQueryByID(int id)
        {
            return GetQuery().Where(s => s.ID == id);
        }
        protected internal IQueryable<MenuDALDEFENSubscription> GetQuery()
        {
            return Context<EasyLinkEntities>().MenuDALDEFENSubscription.Select(_s => _s);
        }

        protected internal IQueryable<MenuDALDEFENSubscription> GetQueryByPermissionIDList(List<int> permissionIDList)
        {
            return GetQuery().Where(s => s.Status).Where(s => !s.UserPermissionID.HasValue || permissionIDList.Contains(s.UserPermissionID.Value));
        }

        protected internal MenuDALDEFENSubscription Update(int subscriptionID, string name, string description, bool status, int listOrder, UserPermissions? permissionID, string emailSubject)
        {
            MenuDALDEFENSubscription sub = getEntityByID(subscriptionID);
            if (sub == null)
                throw new NullReferenceException("Could not find subscription for ID: " + subscriptionID);

            if (string.IsNullOrWhiteSpace(name))
                throw new NullReferenceException("Name field does not have a value");
            if (string.IsNullOrWhiteSpace(emailSubject))
                throw new NullReferenceException("Email subject does not have a value");
            if (name.Length > 50)
                throw new InvalidConstraintException("Name is too long: " + name.Length);

            if (string.IsNullOrWhiteSpace(description))
                description = null;
            else
            {
                if (description.Length > 2000)
                    throw new InvalidConstraintException("Description is too long: " + description.Length);
            }

            if (emailSubject.Length > 200)
                throw new InvalidConstraintException("Email Subject is too long: " + emailSubject.Length);

            sub.Description = description;
            sub.EmailSubject = emailSubject;
            sub.ListOrder = listOrder;
            sub.Name = name;
            sub.Status = status;
            if (permissionID.HasValue)
                sub.UserPermissionID = (int)permissionID;
            else
                sub.UserPermissionID = null;

            return sub;
        }
    }
}
