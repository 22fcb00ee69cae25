using UOWPatternLib;

using System;
using System.Collections.Generic;
using System.Linq;

using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuMenuItemRepository
        :RepositoryMS<MenuEHAMenuItem>
    {
        #region Construtor 
        public MenuMenuItemRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion Construtor 

        #region Data Access Methods 
        public override MenuEHAMenuItem getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }
        public override IQueryable<MenuEHAMenuItem> GetQueryByID(int id)
        {
            return GetQuery()
                .Where(mi => mi.ID == id);
        }
        #endregion Data Access Methods

        #region Helper Methods 
        protected internal IQueryable<MenuEHAMenuItem> GetQuery()
        {
            return from _mi in Context<EasyLinkEntities>().MenuEHAMenuItem select _mi;
        }

        protected internal IQueryable<MenuEHAMenuItem> GetQueryByHeaderID(int headerID)
        {
            return GetQuery()
                .Where(mi => mi.HeaderID == headerID);
        }
        #endregion Helper Methods 

        #region Business Methods 

        protected internal MenuEHAMenuItem Update(int ID, int headerID, string name, bool status, int listOrder, string link, UserPermissions? permissionID, int menuItemTypeID, bool isDefault, String onlyShowOnPages, bool neverShowInSubMenu)
        {
            if (headerID == 0) throw new KeyNotFoundException("Cannot save with headerID set to 0. Foreign Key violation");
            if (string.IsNullOrWhiteSpace(name)) throw new NullReferenceException("Name is a mandatory field for Menu Options");
            if (name.Length > 50)
                name = name.Substring(0, 50);
            if (string.IsNullOrWhiteSpace(link)) throw new NullReferenceException("Link is a required field for Menu Options");
            if (link.Length > 100) throw new System.Data.Entity.Validation.DbEntityValidationException("Link field is too long to save");
            if (string.IsNullOrWhiteSpace(onlyShowOnPages)) onlyShowOnPages = null;
            else if (onlyShowOnPages.Length > 100)
                onlyShowOnPages = onlyShowOnPages.Substring(0, 100);

            MenuEHAMenuItem entity = getEntityByID(ID);
            if (entity == null) throw new NullReferenceException("Could not find application setting for ID " + ID);

            entity.HeaderID = headerID;
            entity.Name = name;
            entity.Status = status;
            entity.ListOrder = listOrder;
            entity.Link = link;

            if (permissionID.HasValue) entity.PermissionID = (int)permissionID.Value;
            else entity.PermissionID = null;

            entity.MenuItemTypeID = menuItemTypeID;
            entity.IsDefault = isDefault;
            entity.OnlyShowOnPages = onlyShowOnPages;
            entity.NeverShowInSubMenu = neverShowInSubMenu;

            return entity;
        }
        #endregion Business Methods 
    }
}
