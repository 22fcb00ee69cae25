using System.Collections.Generic;
using System.Linq;

using DAC = EasyLinkBusiness.DataAccess;
using ENT = EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.EntityServices.Config;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;


namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class MainMenuDS
    {
        #region Class Fields
        private int mUserID;
        private int? mSessionID = null;
        #endregion

        #region Constructors
        public MainMenuDS(int userID, int? sessionID)
        {
            this.mUserID = userID;
            this.mSessionID = sessionID;
        }

        #endregion

        #region Methods

        #region Get Methods

        /// <summary>
        /// Get a list of of menu options for the menu header provided that can be added to a drop down list.
        /// </summary>
        /// <param name="headerID">The menu header record ID to use to retreive menu options.</param>
        /// <param name="addBlank">Should the list include a blank at the start.</param>
        /// <returns>EasyLink KeyValue Pair List for menu options.</returns>
        public List<EasyLinkKVP<int, string>> GetMenuOptionsForDDL(int headerID, bool addBlank)
        {
            List<EasyLinkKVP<int, string>> returnThis;
            List<EasyLinkKVP<int, string>> holder = new List<EasyLinkKVP<int, string>>();

            if (addBlank == true)
                holder.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });

            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                MenuMenuItemRepository menuItemRep =
                    new MenuMenuItemRepository(unitOfWork);
                holder.AddRange((from s in menuItemRep.GetQueryByHeaderID(headerID)
                                 select new EasyLinkKVP<int, string>
                                 {
                                     Key = s.ID,
                                     Value = s.Name,
                                 }).ToList());
            }

            returnThis = holder;

            return returnThis;
        }

        /// <summary>
        /// Get a list of of menu headers that can be added to a drop down list.
        /// </summary>
        /// <param name="addBlank">Should the list include a blank at the start.</param>
        /// <returns>EasyLink KeyValue Pair List for menu headers.</returns>
        public List<EasyLinkKVP<int, string>> GetMenuHeadersForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> returnThis;
            List<EasyLinkKVP<int, string>> holder = new List<EasyLinkKVP<int, string>>();

            if (addBlank == true)
                holder.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });

            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                MenuMenuHeaderRepository menuHeaderRep =
                    new MenuMenuHeaderRepository(unitOfWork);

                holder.AddRange((from s in menuHeaderRep.GetQuery()
                                 select new EasyLinkKVP<int, string>
                                 {
                                     Key = s.ID,
                                     Value = s.Name,
                                 }).ToList());

            }

            returnThis = holder;

            return returnThis;
        }

        /// <summary>
        /// Returns the details about a specific menu option.
        /// </summary>
        /// <param name="menuOptionRecordID">The record ID of the menu option whose details to pull.</param>
        /// <returns>MenuEHAMenuItem</returns>
        public ENT.MenuEHAMenuItem GetMenuOption(int menuOptionRecordID)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                MenuMenuItemRepository menuItemRep = new MenuMenuItemRepository(unitOfWork);
                return menuItemRep.getEntityByID(menuOptionRecordID);
            }

        }

        /// <summary>
        /// Saves the menu option params to the DB.
        /// </summary>
        /// <param name="menuItemID">record ID for the menu item being udated</param>
        /// <param name="headerID">headerID to use for the option</param>
        /// <param name="name">name of the menu option</param>
        /// <param name="status">the status of the menu option</param>
        /// <param name="listOrder">the listOrder for the menu option</param>
        /// <param name="link">link for the menu option</param>
        /// <param name="permissionID">the permission enum id for the menu option</param>
        /// <param name="menuItemTypeID">the menu item type id for the menu option</param>
        /// <param name="isDefault">the default flag of the menu option</param>
        /// <param name="onlyShowInPages">string for pages to show the menu option on</param>
        /// <param name="neverShowInSubMenu">should the menu option not show in a submenu</param>
        /// <returns>MenuEHAMenuItem</returns>
        public ENT.MenuEHAMenuItem SaveMenuOptionParams(int menuItemID, int headerID, string name, bool status, 
            int listOrder, string link, UserPermissions? permissionID, int menuItemTypeID, bool isDefault, string onlyShowInPages, bool neverShowInSubMenu)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                MenuMenuItemRepository menuItemRep = new MenuMenuItemRepository(unitOfWork);
                ENT.MenuEHAMenuItem menuItem = menuItemRep.Update(
                    menuItemID,
                    headerID, 
                    name,
                    status,
                    listOrder,
                    link,
                    permissionID,
                    menuItemTypeID,
                    isDefault,
                    onlyShowInPages,
                    neverShowInSubMenu);
                unitOfWork.SaveAllChanges();
                return menuItem;
            }
        }

        #endregion


        #endregion
    }
}
