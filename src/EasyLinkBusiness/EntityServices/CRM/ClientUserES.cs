using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Reflection;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.JSON;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class ClientUserES : UOWPatternLib.EntityServiceMC<EasyLinkBusiness.CRMData.ClientCompanyUser>
    {
        public ClientUserES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Gets an EasyBuild ClientUser Entity by Id
        /// </summary>
        /// <param name="id">User Id</param>
        /// <returns>ClientCompanyUser EntityObject</returns>
        public ClientCompanyUser GetByID(int id)
        {
            ClientUserRepository rep = new ClientUserRepository(unitOfWork);

            return rep.getEntityByID(id);
        }

        public ClientCompanyUser InviteUser(string inviteeEmail, int userID, int clientCompanyID, bool CanInvite, EasyLinkBusiness.CRMData.MenuMemberSource channel, int applicationID, bool alreadyExists, bool onlyOwnChannel, bool noPaymentGateway)
        {
            if (alreadyExists)
            {
                ClientUserRepository rep = new ClientUserRepository(unitOfWork);

                ClientCompanyUser newUser = (from e in rep.GetByUsername(inviteeEmail)
                                                    select e).FirstOrDefault<ClientCompanyUser>();

                if (newUser == null)
                    throw new NullReferenceException("Could not find invitee by username : " + inviteeEmail);

                return this.AddInvitedUser(newUser, inviteeEmail, clientCompanyID, channel.ID, CanInvite, userID, applicationID, onlyOwnChannel, noPaymentGateway);
            }
            else
            {
                ClientCompanyUser newUser = this.AddInvitedUser(null, inviteeEmail, clientCompanyID, channel.ID, CanInvite, userID, applicationID, onlyOwnChannel, noPaymentGateway);
                this.Context<EasyLinkBusiness.CRMData.EasyBuildClientEntities>().ClientCompanyUser.Add(newUser);

                return newUser;
            }
        }

        private ClientCompanyUser AddInvitedUser(ClientCompanyUser newUser, string username, int clientCompanyID, int sourceID, bool canInvite, int invitedByID, int applicationID, bool onlyInviteInChannel, bool noPaymentGateway)
        {
            if (newUser == null)
                newUser = new ClientCompanyUser();

            newUser.UserID = username;
            newUser.ClientCompanyID = clientCompanyID;
            newUser.Status = false;
            newUser.SourceID = sourceID;
            newUser.CanInvite = canInvite;
            newUser.InvitedByID = invitedByID;
            newUser.DateInvited = DateTime.Now;
            newUser.InvitedToken = EasyLinkBusiness.UserData.AdminUser.GetNewSalt();
            newUser.ApplicationID = applicationID;
            newUser.OnlyInviteInChannel = onlyInviteInChannel;
            newUser.NoPaymentGateway = noPaymentGateway;

            return newUser;
        }

        public JQGridDTO GetClientUsersForJQGrid(int pageNum, int pageSize, bool search, string searchField, string searchOper, string searchString, string sidx, string sord, EasyLinkBusiness.CRMData.ClintUserGridMode gridMode, int clientCompanyID, int userID, int statusID, int channelID)
        {
            var isActive = statusID == 1 ? (bool?)true : (statusID == 0 ? (bool?)false : null);
            var isChannel = channelID == 0 ? (int?)null : channelID;           

            var startRow = (pageNum - 1) * pageSize;
            var orderBy = BuildOrderBy(sidx, sord);

            var clientUserRepository = new ClientUserRepository(unitOfWork);

            IQueryable<ClientUserDTO> queryable = clientUserRepository.GetClientUserList(gridMode, clientCompanyID, userID);

            //Seach
            if (gridMode == EasyLinkBusiness.CRMData.ClintUserGridMode.ActiveUsers)
            {
                queryable = queryable.Where(x => (isActive.HasValue == false || isActive.Value == x.Status) && (isChannel.HasValue == false || isChannel.Value == x.ChannelID));
                //Apply Text Search
                queryable = queryable.Where(x => search ? (x.FirstName.IndexOf(searchString) >= 0 || x.LastName.IndexOf(searchString) >= 0 || x.Username.IndexOf(searchString) >= 0) : true);
            }

            var count = queryable.Count();
            var result = queryable.Distinct().OrderBy(orderBy).Skip(startRow).Take(pageSize).ToList();

            var rows = new List<GridRow>();            

            foreach (var user in result)
            {
                var row = new List<string>();
                row.Add(String.Format("{0}", user.ID.ToString()));
                row.Add(String.Format("{0}", user.Username));
                row.Add(String.Format("{0} {1}", user.FirstName, user.LastName));
                row.Add(String.Format("{0}", user.DateInvited.ToString("dd MMMM yyyy")));
                row.Add(String.Format("{0} {1}", user.InvitedByFirstName, user.InvitedByLastName));
                // Current or Pending invitation
                row.Add(String.Format("{0}", gridMode == EasyLinkBusiness.CRMData.ClintUserGridMode.InvitedUsers ? (user.Status ? "Pending" : "Revoked") : (user.Status ? "Active" : "Inactive")));
                row.Add(String.Format("{0}", user.UserType));
                row.Add(String.Format("{0}", (user.NoPaymentGateway == false ? "Yes" : "No")));
                row.Add(String.Format("{0}", user.ChannelName));
                row.Add(String.Format("{0}", user.ChannelID));
                row.Add(String.Format("{0}", (user.CanInvite ? "Yes" : "No")));
                row.Add(string.Format("{0}", (user.SuperUser ? "Yes" : "No")));

                rows.Add(new GridRow()
                {
                    id = user.ID,
                    cell = row
                });
            }

            JQGridDTO dto = new JQGridDTO();
            dto.rows = rows;
            dto.page = pageNum;
            dto.records = count;
            dto.total = (int)Math.Round(Math.Truncate((double)(count + pageSize) / (double)pageSize));

            return dto;
        }

        private static string BuildOrderBy(string sidx, string sord)
        {
            var property = String.IsNullOrWhiteSpace(sidx) ? null : typeof(ClientUserDTO).GetProperty(sidx.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null)
                throw new ArgumentException("Unknown sort column : " + sidx, "sidx");

            var direction = String.IsNullOrWhiteSpace(sord) ? "asc" : sord.Trim().ToLowerInvariant();
            if (direction != "asc" && direction != "desc" && direction != "ascending" && direction != "descending")
                throw new ArgumentException("Unknown sort direction : " + sord, "sord");

            return property.Name + " " + direction;
        }

        public bool RevokeInvitation(int RevokedUserID)
        {
            ClientCompanyUser Invitation = GetByID(RevokedUserID);
            if (Invitation == null)
                return false;
            else if (Invitation.Status == true)
                return false;
            else
            {
                Invitation.InvitedToken = null;
                return true;
            }
        }

        public bool SaveUser(int TargetUserID, bool Status, int ChannelID, bool CanInvite, bool OnlyInviteInChannel, bool NoPaymentGateway)
        {
            ClientCompanyUser User = GetByID(TargetUserID);
            if (User == null)
                return false;
            else
            {
                User.Status = Status;
                User.SourceID = ChannelID;
                User.NoPaymentGateway = NoPaymentGateway;
                User.OnlyInviteInChannel = OnlyInviteInChannel;
                User.CanInvite = CanInvite;
                return true;
            }
        }

        public ClientCompanyUser ReInviteUser(int InviteeUserID, int UserID, EasyLinkGlobals.Enums.EHAApplication eHAApplication)
        {
            ClientCompanyUser reInviteUser = GetByID(InviteeUserID);
            reInviteUser.InvitedByID = UserID;
            reInviteUser.DateInvited = DateTime.Now;
            reInviteUser.InvitedToken = EasyLinkBusiness.UserData.AdminUser.GetNewSalt();
            reInviteUser.ApplicationID = (int)eHAApplication;
            return reInviteUser;
        }
    }
}
