using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.Models;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DataAccess.Repository.Account
{
    public class UserPermissionHistoryRepository : RepositoryMS<EHAUserPermissionHistory>
    {
        public UserPermissionHistoryRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAUserPermissionHistory getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAUserPermissionHistory> GetQueryByID(int id)
        {
            return GetQuery().Where(uh => uh.ID == id);
        }

        protected internal IQueryable<EHAUserPermissionHistory> GetQuery()
        {
            return from uh in Context<EasyLinkEntities>().EHAUserPermissionHistory select uh;
        }

        protected internal IQueryable<UserHistoryDTO> GetUserPermissionHistory(int userID, UserMode mode)
        {
            return (from _uh in Context<EasyLinkEntities>().EHAUserPermissionHistory where _uh.UserID == userID && (((int)mode == 1 && _uh.Users.EHAUserAPI == null) || ((int)mode == 2 && _uh.Users.EHAUserAPI != null)) select new UserHistoryDTO() { ID = _uh.ID, Action = (UserHistoryChangeAction)_uh.Action, AlteredBy = (_uh.Users1.FirstName + " " + _uh.Users1.LastName), Changed = _uh.Changed, Permission = (_uh.PermissionDetailID.HasValue ? _uh.MenuEHAUserPermissionDetail.Name : _uh.MenuDALDEFENSubscription.Name) });
        }

        protected internal EHAUserPermissionHistory AddPermissionAdded(int userID, int permissionID, int addedByID)
        {
            EHAUserPermissionHistory _EHAUserPermissionHistory = new EHAUserPermissionHistory();
            _EHAUserPermissionHistory.UserID = userID;
            _EHAUserPermissionHistory.ChangedByID = addedByID;
            _EHAUserPermissionHistory.Changed = DateTime.Now;
            _EHAUserPermissionHistory.PermissionDetailID = (int?)permissionID;
            _EHAUserPermissionHistory.Action = (int)UserHistoryChangeAction.PermissionAdded;
            _EHAUserPermissionHistory.SubscriptionID = default(int?);
            Context<EasyLinkEntities>().EHAUserPermissionHistory.Add(_EHAUserPermissionHistory);
            return _EHAUserPermissionHistory;
        }

        protected internal EHAUserPermissionHistory AddPermissionRemoved(int userID, int permissionID, int removedByID)
        {
            EHAUserPermissionHistory _EHAUserPermissionHistory = new EHAUserPermissionHistory();
            _EHAUserPermissionHistory.UserID = userID;
            _EHAUserPermissionHistory.ChangedByID = removedByID;
            _EHAUserPermissionHistory.Changed = DateTime.Now;
            _EHAUserPermissionHistory.PermissionDetailID = (int?)permissionID;
            _EHAUserPermissionHistory.Action = (int)UserHistoryChangeAction.PermissionRemoved;
            _EHAUserPermissionHistory.SubscriptionID = default(int?);
            Context<EasyLinkEntities>().EHAUserPermissionHistory.Add(_EHAUserPermissionHistory);
            return _EHAUserPermissionHistory;
        }

        protected internal EHAUserPermissionHistory AddSubscribed(int userID, int subscriptionID, int subscribedByID)
        {
            EHAUserPermissionHistory _EHAUserPermissionHistory = new EHAUserPermissionHistory();
            _EHAUserPermissionHistory.UserID = userID;
            _EHAUserPermissionHistory.ChangedByID = subscribedByID;
            _EHAUserPermissionHistory.Changed = DateTime.Now;
            _EHAUserPermissionHistory.PermissionDetailID = default(int?);
            _EHAUserPermissionHistory.Action = (int)UserHistoryChangeAction.Subscribed;
            _EHAUserPermissionHistory.SubscriptionID = (int?)subscriptionID;
            Context<EasyLinkEntities>().EHAUserPermissionHistory.Add(_EHAUserPermissionHistory);
            return _EHAUserPermissionHistory;
        }

        protected internal EHAUserPermissionHistory AddUnsubscribed(int userID, int subscriptionID, int unsubscribedByID)
        {
            EHAUserPermissionHistory _EHAUserPermissionHistory = new EHAUserPermissionHistory();
            _EHAUserPermissionHistory.UserID = userID;
            _EHAUserPermissionHistory.ChangedByID = unsubscribedByID;
            _EHAUserPermissionHistory.Changed = DateTime.Now;
            _EHAUserPermissionHistory.PermissionDetailID = default(int?);
            _EHAUserPermissionHistory.Action = (int)UserHistoryChangeAction.Unsubscribed;
            _EHAUserPermissionHistory.SubscriptionID = (int?)subscriptionID;
            Context<EasyLinkEntities>().EHAUserPermissionHistory.Add(_EHAUserPermissionHistory);
            return _EHAUserPermissionHistory;
        }
    }
}
