using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class SuburbCategoryTypeDS
    {
        #region Defining Member Variables

        private int mUserID;
        private int? mSessionID;

        #endregion

        #region Constructors

        public SuburbCategoryTypeDS(int userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        #endregion

        #region SuburbCategoryTypes Repository Queries

        public List<EasyLinkKVP<int, string>> GetSuburbCategoryTypesForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> retSuburbCategoryTypes = new List<EasyLinkKVP<int, string>>();

            if (addBlank)
                retSuburbCategoryTypes.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);

                var dbSuburbCategoryTypes = repSuburbCategoryType.GetQuery().OrderBy(s => s.ListOrder).Select(s => new EasyLinkKVP<int, string> { Key = s.ID, Value = s.Name }).ToList();
                retSuburbCategoryTypes.AddRange(dbSuburbCategoryTypes);
            }

            return retSuburbCategoryTypes;
        }

        public bool CheckSuburbCategoryTypeNameExists(string nameToCheck, int? selectedSuburbCategoryTypeID)
        {
            if (string.IsNullOrWhiteSpace(nameToCheck))
                return false;

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);                

                var filteredQuery = repSuburbCategoryType.GetQuery().Where(t => t.Name.Equals(nameToCheck, StringComparison.CurrentCultureIgnoreCase));
                if (selectedSuburbCategoryTypeID != null)
                    filteredQuery = filteredQuery.Where(t => t.ID != selectedSuburbCategoryTypeID.Value);

                return filteredQuery.Any();
            }
        }

        public MenuDALDEFENSuburbCategoryType GetSuburbCategoryType(int SuburbCategoryTypeID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);                

                return repSuburbCategoryType.getEntityByID(SuburbCategoryTypeID);
            }
        }

        public MenuDALDEFENSuburbCategoryType AddNewSuburbCategoryType(string name, bool userAssignable, bool showInSuburbCategorisation, int? suburbCategorisationColumnWidth, 
                                                        bool allocationAdminFilter, bool useSearchControl, bool allocationExportGroup, bool kpiFilter)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);

                MenuDALDEFENSuburbCategoryType returnCategoryType = repSuburbCategoryType.Add(name, userAssignable, showInSuburbCategorisation, suburbCategorisationColumnWidth, 
                                                                                         allocationAdminFilter, useSearchControl, allocationExportGroup, kpiFilter, GetNextListOrder(), mUserID);
                unitOfWork.SaveAllChanges();

                return returnCategoryType;
            }
        }

        public MenuDALDEFENSuburbCategoryType UpdateSuburbCategoryType(int suburbCategoryTypeID, string name, bool userAssignable, bool showInSuburbCategorisation, int? suburbCategorisationColumnWidth, 
                                                    bool allocationAdminFilter, bool useSearchControl, bool allocationExportGroup, bool kpiFilter, bool status, int listOrder)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);
                
                MenuDALDEFENSuburbCategoryType returnCategoryType = repSuburbCategoryType.Update(suburbCategoryTypeID, name, status, userAssignable, showInSuburbCategorisation, suburbCategorisationColumnWidth,
                                                                                            allocationAdminFilter, useSearchControl, allocationExportGroup, kpiFilter, listOrder, mUserID);
                unitOfWork.SaveAllChanges();

                return returnCategoryType;
            }
        }

        public bool ValidateDisplaySettings(bool showInSuburbCategorisation, int? suburbCategorisationColumnWidth)
        {
            if (suburbCategorisationColumnWidth != null)
            {
                if (suburbCategorisationColumnWidth < 20 || suburbCategorisationColumnWidth > 300)
                    return false;
            }
            else if (showInSuburbCategorisation)
                return false;

            return true;
        }

        public bool CanSetAllocationGroup(int? categoryTypeID)
        {
            bool groupAvailable;
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);

                if (categoryTypeID != null)
                {
                    groupAvailable = !repSuburbCategoryType.GetQuery().Where(t => t.AllocationExportGroup && t.ID != categoryTypeID.Value).Any();
                }
                else
                    groupAvailable = !repSuburbCategoryType.GetQuery().Where(t => t.AllocationExportGroup).Any();
            }
            return groupAvailable;
        }

        public bool CanSetKPIFilter(int? categoryTypeID)
        {
            bool filterAvailable;
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);

                if (categoryTypeID != null)
                {
                    filterAvailable = !repSuburbCategoryType.GetQuery().Where(t => t.KPIFilter && t.ID != categoryTypeID.Value).Any();
                }
                else
                    filterAvailable = !repSuburbCategoryType.GetQuery().Where(t => t.KPIFilter).Any();
            }
            return filterAvailable;
        }

        private int GetNextListOrder()
        {
            int retMax;
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository repSuburbCategoryType = new DataAccess.Repository.Config.MenuSuburbCategoryTypeRepository(unitOfWork);
                int currentMax = repSuburbCategoryType.GetQuery().Select(t => t.ListOrder).Max();

                retMax = (int)System.Math.Round(Math.Round(currentMax / 10.0) + 1) * 10;
            }
            return retMax;
        }

        #endregion
    }
}
