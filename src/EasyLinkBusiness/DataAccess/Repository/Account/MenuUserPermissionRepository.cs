using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkBusiness.DTO.Admin;

namespace EasyLinkBusiness.DataAccess.Repository.Account
{
    /// <summary>
    /// Menu User Permission Repository, for Menu/User to perform CRUD actions with semantic methods
    ///</summary>
    public class MenuUserPermissionRepository : RepositoryMS<MenuEHAUserPermissionHeader>
    {
        /// <summary>
        /// Repository constructor
        ///</summary>
        ///
        ///<param name="unitOfWork">unitOfWork</param>
        public MenuUserPermissionRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;

        } // end MenuUserPermission repository

        /// <summary>
        /// Get a menuUserPermissionHeader by ID
        ///</summary>
        ///
        ///<param name="id"> ID of menuUserPermissionHeader to retrieve</param>
        ///
        ///<returns>MenuUserPermissionHeader to retrieve</returns>
        public MenuEHAUserPermissionHeader getEntityByID(int id)
        {
            return
                GetQueryByID(id).FirstOrDefault();

        } // end getEntityByID method

        /// <summary>
        /// Get a query of menuUserPermissionHeaders filtered by matching ID
        ///</summary>
        ///<param name="id"> ID of menuUserPermissionHeaders to retrieve</param>
        ///
        ///<returns>MenuUserPermissionHeader query filtered by matching ID</returns>
        public IQueryable<MenuEHAUserPermissionHeader> GetQueryByID(int id)
        {
            return
                Context<EasyLinkEntities>().MenuEHAUserPermissionHeader.Where(_h => _h.ID == id).Select(_h => _h);
        } // end GetQueryByID method

        /// <summary>
        /// Get blank permissions dto available for the User
        /// Permissions belonging to MenuType=UserMode
        /// Headers and permissions that are enabled
        /// List of corresponding `UserPermissionDTO` 
        /// </summary>
        public List<UserPermissionDTO> GetAssignablePermissions(EasyLinkGlobals.Enums.UserMode Mode)
        {
            int MenuTypeUserMode = (int)Mode;

            return
                Context<EasyLinkEntities>().MenuEHAUserPermissionHeader
                .Where(h => h.TypeID == MenuTypeUserMode
                        && h.Status)
                .Join(Context<EasyLinkEntities>().MenuEHAUserPermissionDetail
                    .Where(d => d.Status),
                    _mh => _mh.ID,
                    _mp => _mp.HeaderID,
                    (_mh, _mp) =>
                    new UserPermissionDTO()
                    {
                        HeaderID = _mh.ID,
                        HeaderName = _mh.Name,
                        PermissionID = _mp.ID,
                        PermissionName = _mp.Name,
                        Granted = false
                    }).ToList();

        }

        /// <summary>
        /// Get all permission ids available for the mode in a list/collection.  
        /// Only headers whose MenuType matches the Mode ID are included
        /// Permissions and Headers are both Status=true
        /// </summary>
        public List<int> GetAssignablePermissionIDList(EasyLinkGlobals.Enums.UserMode Mode)
        {
            int MenuTypeUserMode = (int)Mode;

            return
                Context<EasyLinkEntities>().MenuEHAUserPermissionDetail
                .Where(_mp =>
                    _mp.Status == true
                    && _mp.MenuEHAUserPermissionHeader.Status == true
                    && _mp.MenuEHAUserPermissionHeader.TypeID == MenuTypeUserMode)
                .Select(_mp => _mp.ID)
                .ToList();
        }
    }

    
}
