using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.DataAccess.Repository.Account
{
    public class UserRepository : RepositoryMS<Users>
    {
        public UserRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public Users getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<Users> GetQueryByID(int id)
        {
            var query = from _h in Context<EasyLinkEntities>().Users
                        where _h.ID == id
                        select _h;
            return query;
        }

        protected internal IQueryable<Users> GetUserListQuery()
        {
            var query = from _u in Context<EasyLinkEntities>().Users
                        select (_u);
            return query;
        }

        public EHAToken GetLatestTokenByUserID(int userID, EHAApplication applicationID)
        {
            var query = from _t in Context<EasyLinkEntities>().EHAToken
                        where _t.UserID == userID && _t.EHAApplicationID == (int)applicationID
                        orderby _t.TokenID descending
                        select _t;

            return query.FirstOrDefault();
        }

        public EHAToken GetTokenByUserIDToken(int userID, EHAApplication applicationID, string token)
        {
            var query = from _t in Context<EasyLinkEntities>().EHAToken
                        where _t.UserID == userID && _t.EHAApplicationID == (int)applicationID && _t.Token.Equals(token)
                        select _t;

            return query.FirstOrDefault();
        }

        public bool GetUserPermissionAllocated(int userID, UserPermissions permissionID)
        {
            var query = from _p in Context<EasyLinkEntities>().EHAUserPermission
                        where _p.UserID == userID && _p.PermissionDetailID == (int)permissionID
                        select _p.ID;

            return query.Any();
        }

        public int? GetClientCompanyIDByUserID(int userID)
        {
            var query = GetQueryByID(userID);
            int? clientID = query.Select(u => u.ClientCompanyID).FirstOrDefault();

            return clientID;
        }

        public int? GetVendorIDByUserID(int userID)
        {
            int? vendorID;

            var query = GetQueryByID(userID);
            int? vendorIDselect = query.Select(u => u.VendorID).FirstOrDefault();

            if (vendorIDselect != null && PermissionAS.CheckIfInternalJALVIRENVendor((int)vendorIDselect))
                vendorID = null;
            else
                vendorID = vendorIDselect;

            return vendorID;
        }

        public void GetUserVendorClientByUserID(int userID, ref int? clientID, ref int? vendorID)
        {
            var query = GetQueryByID(userID);
            var u = query.Select(_u => new { VendorID = _u.VendorID, ClientCompanyID = _u.ClientCompanyID }).FirstOrDefault();
            if (u == null)
            {
                clientID = null;
                vendorID = null;
            }
            else
            {
                clientID = u.ClientCompanyID;
                vendorID = u.VendorID;

                if (vendorID != null && PermissionAS.CheckIfInternalJALVIRENVendor((int)vendorID))
                    vendorID = null;
            }
        }

        public IQueryable<UserListDTO> GetUsersByClientVendorStatus(int? clientCompany, bool? status, int? vendor, UserMode mode)
        {
            var query = from _u in Context<EasyLinkEntities>().Users
                        where
                     ((status.HasValue == false || _u.Status == (bool)status.Value) &&
                      (clientCompany.HasValue == false || _u.ClientCompanyID == (int)clientCompany.Value) &&
                      (vendor.HasValue == false || _u.VendorID == (int)vendor.Value) &&
                         ((mode == UserMode.EasyBuild && _u.EHAUserAPI != null) || (mode == UserMode.EasyReview && _u.EHAUserAPI == null))
                      )
                        select new UserListDTO()
                        {
                             ID = _u.ID,
                             ClientID = _u.ClientCompanyID,
                             VendorID = _u.VendorID,
                             Company = _u.Company,
                             Title = _u.Title,
                             Status = _u.Status,
                             UserName = _u.UserID,
                             Name = _u.FirstName + " "+ _u.LastName
                        };
            return query;
        }

        public List<int> GetAllUsersVendorIDs()
        {
            var query = from _u in Context<EasyLinkEntities>().Users
                        where _u.VendorID.HasValue
                        select (int)_u.VendorID.Value;
            return query.Distinct().ToList();
        }

        public EHAUserPhoto GetUserPhoto(int ID)
        {
            var query = from P in Context<EasyBuildDocumentEntities>().EHAUserPhotoes
                        where
                        P.UserID == ID
                        && P.Status == true
                        select P;
            return query.FirstOrDefault();
        }
        protected internal string GetUserName(int id)
        {
            var query = from _u in Context<EasyLinkEntities>().Users
                        where _u.ID == id
                        select (_u.UserID);

            return query.FirstOrDefault();
        }

        protected internal List<int> GetUserAssignedPermissionIDList(int userID, UserMode mode)
        {
            var query = from _up in Context<EasyLinkEntities>().EHAUserPermission
                        where _up.UserID == userID &&
                              _up.MenuEHAUserPermissionDetail.Status &&
                              _up.MenuEHAUserPermissionDetail.MenuEHAUserPermissionHeader.Status &&
                              _up.MenuEHAUserPermissionDetail.MenuEHAUserPermissionHeader.TypeID == (int)mode

                        select _up.PermissionDetailID;

            return query.ToList();
        }

        /// <summary>
        /// Every assignable permission of the mode, granted where the user holds it
        /// </summary>
        protected internal List<UserPermissionDTO> GetUserAssignedPermissions(int userID, UserMode mode)
        {
            List<int> assigned = GetUserAssignedPermissionIDList(userID, mode);
            List<UserPermissionDTO> permissions = new MenuUserPermissionRepository(this.unitOfWork).GetAssignablePermissions(mode);
            foreach (UserPermissionDTO permission in permissions)
                permission.Granted = assigned.Contains(permission.PermissionID);

            return permissions;
        }

        protected internal IQueryable<Users> GetQueryByActiveUsername(string username)
        {
            var query = from _u in Context<EasyLinkEntities>().Users
                        where
                        (_u.Status == true && Operators.CompareString(_u.UserID, username, false) == 0)
                        select (_u);
            return query;
        }

        protected internal IQueryable<Users> GetQueryByIDList(List<int> idList)
        {
            var query = from u in GetQuery()
                        where idList.Contains(u.ID)
                        select u;
            return query;
        }

        protected internal IQueryable<Users> GetQuery()
        {
            var query = from _u in Context<EasyLinkEntities>().Users
                        select (_u);
            return query;
        }

        protected internal IQueryable<Users> GetQueryByUsername(string username)
        {
            var query = from _u in Context<EasyLinkEntities>().Users
                        where
                        (Operators.CompareString(_u.UserID, username, false) == 0)
                        select (_u);
            return query;
        }
    }
}
