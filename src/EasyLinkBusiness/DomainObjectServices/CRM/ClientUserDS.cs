using System;
using System.Linq;
using System.Net.Mail;
using EasyLinkBusiness.DTO.JSON;
using static EasyLinkGlobals.Enums;

using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DTO;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public class ClientUserDS
    {
        private int? mUserID;
        private int? mSessionID;

        public ClientUserDS(int? userID, int? sessionID)
        {
            this.mUserID = userID;
            this.mSessionID = sessionID;
        }

        public DataTransferBaseJSON InviteClientUser(int ClientID, string inviteeEmail, int ChannelID, bool CanInvite, bool SuperUser, bool ProcessPayments)
        {
            var ret = DataTransferBaseJSON.CreateNewTransferBase();
            ret.Status = true;

            using (var uow = new UnitOfWorkMC())
            {
                var clientUserRepo = new ClientUserRepository(uow);
                var channelRepo = new MenuMemberSourceRepository(uow);

                var chan = channelRepo.getEntityByID(ChannelID);
                if (chan == null)
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valBadChannel", "Channel does not exist");
                }
                else
                {
                    ret.Data.Add("ChannelName", chan.Name);
                }

                if (inviteeEmail.Length > 100)
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valEmail", "Email address is too long");
                }

                try
                {
                    MailAddress m = new MailAddress(inviteeEmail);
                }
                catch (Exception e)
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valEmail", "Invitee email address is not a valid email address");
                }

                Boolean Reinvite = false;
                if (clientUserRepo.IsUsernameKnown(inviteeEmail))
                    if (clientUserRepo.CanReInviteUsername(inviteeEmail))
                        Reinvite = true;
                    else
                    {
                        ret.Status = false;
                        ret.ErrorMessages.Add("valEmailDuplicate", "Invitee email address is already in the system");
                    }

                ret.Data.Add("FullUserName", UserAS.GetFullName(mUserID.Value));

                if (ret.Status)
                {
                    bool autoAccept = !ProcessPayments;

                    var channel = channelRepo.getEntityByID(3);
                    if (channel == null) throw new NullReferenceException("Cannot find channel for EasyLink user");

                    var es = new ClientUserES(uow);

                    ClientCompanyUser newUser = es.InviteUser(inviteeEmail, mUserID.Value, ClientID, CanInvite, chan, (int)MembershipLevel.Member, Reinvite, SuperUser, autoAccept);

                    uow.SaveAllChanges();

                    ret.Data.Add("InvitationToken", newUser.InvitedToken);
                    ret.Data.Add("InviteeUserID", newUser.ID);
                }
            }

            return ret;
        }

        public DataTransferBaseJSON ReinviteUser(int InviteeUserID, int UserID)
        {
            DataTransferBaseJSON ret = DataTransferBaseJSON.CreateNewTransferBase();
            ret.Status = true;

            using (var uow = new UnitOfWorkMC())
            {
                var clientUserRepo = new ClientUserRepository(uow);
                var invitee = clientUserRepo.getEntityByID(InviteeUserID);
                if (invitee == null)
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valNoUser", "Invitee not found");
                    return ret;
                }
                else if (invitee.Status || invitee.InvitedToken != null)
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valNoUser", "Invitee not able to be reinvited");
                    return ret;
                }

                var es = new ClientUserES(uow);
                invitee = es.ReInviteUser(InviteeUserID, UserID, EHAApplication.CRM);

                uow.SaveAllChanges();

                ret.Data.Add("InvitationToken", invitee.InvitedToken);
                ret.Data.Add("InviteeUserID", invitee.ID);
                ret.Data.Add("InviteeEmail", invitee.UserID);
                ret.Data.Add("ChannelName", invitee.MenuMemberSource.Name);
                ret.Data.Add("FullUserName", UserAS.GetFullName(UserID));
            }

            return ret;
        }

        public DataTransferBaseJSON CheckEmail(string Email)
        {
            DataTransferBaseJSON ret = DataTransferBaseJSON.CreateNewTransferBase();
            if (CheckEmailUnique(Email))
            {
                ret.Status = true;
            }
            else
            {
                ret.Status = false;
                ret.ErrorMessages.Add("valDupeEmail", "Email already allocated to different user");
            }
            return ret;
        }


        private bool CheckEmailUnique(string email)
        {
            if (!mUserID.HasValue) throw new NullReferenceException("User ID not set to a value");

            using (var uow = new UnitOfWorkMC())
            {
                // Check Email is Unique
                var userRepo = new ClientUserRepository(uow);
                var matchUser = userRepo.GetByUsername(email).FirstOrDefault();
                if (matchUser != null)
                {
                    if (matchUser.ID == mUserID.Value)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public JQGridDTO GetClientUsersForJQGrid(int page, int rows, bool search, string searchField,
                                                string searchOper, string searchString,
                                                string sidx, string sord, 
                                                int mode, int ClientID, 
                                                int statusID, int channelID)
        {
            ClintUserGridMode m = ClintUserGridMode.ActiveUsers;
            if (mode == 1)
                m = ClintUserGridMode.InvitedUsers;

            using (var uow = new UnitOfWorkMC())
            {
                var es = new ClientUserES(uow);


                return es.GetClientUsersForJQGrid(page, rows, search, searchField,
                                                searchOper, searchString,
                                                sidx, sord,
                                                m, ClientID,
                                                this.mUserID.Value,
                                                statusID, channelID);

            }

        }

        public DataTransferBaseJSON RevokeInvitation(int RevokedUserID)
        {

            var ret = DataTransferBaseJSON.CreateNewTransferBase();
            ret.Status = true;

            using (var uow = new UnitOfWorkMC())
            {
                var es = new ClientUserES(uow);
                if (!es.RevokeInvitation(RevokedUserID))
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valRevoke", "Could not revoke invitation for some reason");
                }
                uow.SaveAllChanges();
            }

            return ret;
        }

        public DataTransferBaseJSON AdminUpdateUser(
            int TargetUserID,
            bool Status,
            int ChannelID,
            bool CanInvite,
            bool SuperUser,
            bool ProcessPayments)
        {
            var ret = DataTransferBaseJSON.CreateNewTransferBase();

            using (var uow = new UnitOfWorkMC())
            {
                var chRepo = new MenuMemberSourceRepository(uow);
                var channel = chRepo.GetEntityByIDAll(ChannelID);
                if (channel == null)
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valFatal", "Could not find Channel");
                    return ret;
                }

                bool autoAccept = !ProcessPayments;

                var es = new ClientUserES(uow);
                if (!es.SaveUser(TargetUserID, Status, ChannelID, CanInvite, SuperUser, autoAccept))
                {
                    ret.Status = false;
                    ret.ErrorMessages.Add("valFatal", "Could not find User");
                    return ret;
                }
                uow.SaveAllChanges();
                ret.Status = true;
            }

            

            return ret;

        }



    }

}
