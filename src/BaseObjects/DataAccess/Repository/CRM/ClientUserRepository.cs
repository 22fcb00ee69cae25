using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class ClientUserRepository : RepositoryMS<ClientCompanyUser>
    {
        public ClientUserRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public ClientCompanyUser getEntityByID(int id)
        {
            return Context<EasyBuildClientEntities>().ClientCompanyUser.Where(_cu => _cu.ID == id).Select(_cu => _cu).FirstOrDefault();
        }

        public IQueryable<ClientCompanyUser> GetByUsername(string username)
        {
            return Context<EasyBuildClientEntities>().ClientCompanyUser.Where(_u => _u.UserID == username).Select(_u => _u);
        }

        public IQueryable<EasyLinkBusiness.DTO.JSON.ClientUserDTO> GetClientUserList(ClintUserGridMode gridMode, int clientCompanyID, int userID)
        {
            switch (gridMode)
            {
                case ClintUserGridMode.ActiveUsers:
                    return (from _u in Context<EasyBuildClientEntities>().ClientCompanyUser
                            join _uu in Context<EasyBuildClientEntities>().vw_EHAUsers on _u.InvitedByID equals _uu.ID
                            into _Group
                            where _u.ClientCompanyID == clientCompanyID && _u.DateRegistered.HasValue
                            from g in _Group.DefaultIfEmpty()
                            select new EasyLinkBusiness.DTO.JSON.ClientUserDTO
                            {
                                ID = _u.ID,
                                ChannelName = _u.MenuMemberSource.Name,
                                DateInvited = _u.DateInvited,
                                FirstName = _u.FirstName,
                                LastName = _u.LastName,
                                Status = _u.Status,
                                Username = _u.UserID,
                                InvitedByFirstName = g == null ? string.Empty : g.FirstName,
                                InvitedByLastName = g == null ? string.Empty : g.LastName,
                                ChannelID = _u.SourceID,
                                CanInvite = _u.CanInvite,
                                NoPaymentGateway = _u.NoPaymentGateway,
                                SuperUser = _u.OnlyInviteInChannel,
                                UserType = _u.CanInvite ? (_u.OnlyInviteInChannel ? "Superuser" : "Admin") : "User"
                            }
                           );
                case ClintUserGridMode.InvitedUsers:
                    return (from _u in Context<EasyBuildClientEntities>().ClientCompanyUser
                            join _uu in Context<EasyBuildClientEntities>().vw_EHAUsers on _u.InvitedByID equals _uu.ID
                            into _Group
                            where _u.ClientCompanyID == clientCompanyID && _u.DateRegistered.HasValue == false
                            from g in _Group.DefaultIfEmpty()
                            select new EasyLinkBusiness.DTO.JSON.ClientUserDTO
                            {
                                ID = _u.ID,
                                ChannelName = _u.MenuMemberSource.Name,
                                DateInvited = _u.DateInvited,
                                FirstName = _u.FirstName,
                                LastName = _u.LastName,
                                Status = _u.InvitedToken == null ? false : true,
                                Username = _u.UserID,
                                InvitedByFirstName = g == null ? string.Empty : g.FirstName,
                                InvitedByLastName = g == null ? string.Empty : g.LastName,
                                ChannelID = _u.SourceID,
                                CanInvite = _u.CanInvite,
                                NoPaymentGateway = _u.NoPaymentGateway,
                                SuperUser = _u.OnlyInviteInChannel,
                                UserType = _u.CanInvite ? (_u.OnlyInviteInChannel ? "Superuser" : "Admin") : "User"
                            }
                           );
                default:
                    throw new InvalidOperationException("Invalid gridmode detected - " + ((int)gridMode).ToString());
            }
        }


        protected internal bool IsUsernameKnown(string username)
        {
            int count = GetByUsername(username).Select(u => u.ID).Count();
            return count > 0;
        }

        protected internal bool CanReInviteUsername(string inviteeEmail)
        {
            var existingObj = GetByUsername(inviteeEmail).FirstOrDefault();
            if (existingObj == null) return false;
            if (!existingObj.Status && existingObj.InvitedToken == null) return true;
            return false;

        }


        protected internal IQueryable<ClientCompanyUser> GetQueryByIDList(List<int> idList)
        {
            return from u in Context<EasyBuildClientEntities>().ClientCompanyUser where idList.Contains(u.ID) select u;
        }

    }
}
