using System;
using System.Linq;
using System.Data;

using UOWPatternLib;

using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuSuburbCategoryTypeRepository
        : RepositoryMS<MenuDALDEFENSuburbCategoryType>
    {
        public const int MinimumSuburbCategorisationColumnWidth = 20;
        public const int MaximumSuburbCategorisationColumnWidth = 300;

        #region Construtor
        public MenuSuburbCategoryTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion Construtor

        #region Data Access Methods
        public override MenuDALDEFENSuburbCategoryType getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }
        public override IQueryable<MenuDALDEFENSuburbCategoryType> GetQueryByID(int id)
        {
            return GetQuery()
                .Where(t => t.ID == id);
        }
        #endregion Data Access Methods

        #region Helper Methods
        protected internal IQueryable<MenuDALDEFENSuburbCategoryType> GetQuery()
        {
            return from _t in Context<EasyLinkEntities>().MenuDALDEFENSuburbCategoryType select _t;
        }
        #endregion Helper Methods

        #region Business Methods
        protected internal IQueryable<MenuDALDEFENSuburbCategoryType> GetQueryByAllocationExportGroup()
        {
            return GetQuery().Where(t => t.AllocationExportGroup);
        }

        protected internal MenuDALDEFENSuburbCategoryType Add(string name, bool userAssignable, bool showInSuburbCategorisation,
            int? suburbCategorisationColumnWidth, bool allocationAdminFilter, bool useSearchControl,
            bool allocationExportGroup, bool kpiFilter, int listOrder, int insertedByID)
        {
            if (String.IsNullOrWhiteSpace(name)) throw new NullReferenceException("Name field does not have a value");
            if (name.Length > 50) throw new InvalidConstraintException("Name is too long: " + name.Length);
            if (suburbCategorisationColumnWidth != null && (suburbCategorisationColumnWidth < MinimumSuburbCategorisationColumnWidth
                || suburbCategorisationColumnWidth > MaximumSuburbCategorisationColumnWidth))
                throw new ArgumentOutOfRangeException(String.Format("Column width {0} is outside the allowed range of {1} - {2}", suburbCategorisationColumnWidth,
                    MinimumSuburbCategorisationColumnWidth, MaximumSuburbCategorisationColumnWidth));
            if (suburbCategorisationColumnWidth == null && showInSuburbCategorisation)
                throw new ArgumentOutOfRangeException("No column width provided when set to be shown in Suburb categorisation");

            MenuDALDEFENSuburbCategoryType t = new MenuDALDEFENSuburbCategoryType()
            {
                Name = name,
                Status = true,
                ListOrder = listOrder,
                ShowInCategorisation = showInSuburbCategorisation,
                UserAssignable = userAssignable,
                DisplayColumnWidth = showInSuburbCategorisation ? suburbCategorisationColumnWidth : null,
                AllocationAdminFilter = allocationAdminFilter,
                UseSearchControl = useSearchControl,
                AllocationExportGroup = allocationExportGroup,
                KPIFilter = kpiFilter,
                UpdatedByID = insertedByID,
                UpdatedDate = DateTime.Now
            };
            unitOfWork.context<EasyLinkEntities>().MenuDALDEFENSuburbCategoryType.Add(t);

            return t;
        }

        protected internal MenuDALDEFENSuburbCategoryType Update(int suburbCategoryTypeID, string name, bool status,
            bool userAssignable, bool showInSuburbCategorisation,
            int? suburbCategorisationColumnWidth, bool allocationAdminFilter, bool useSearchControl, bool allocationExportGroup,
            bool kpiFilter, int listOrder, int UpdatedByID)
        {
            MenuDALDEFENSuburbCategoryType entity = getEntityByID(suburbCategoryTypeID);
            if (entity == null) throw new NullReferenceException("Could not find Suburb Category Type for ID: " + suburbCategoryTypeID);
            if (String.IsNullOrWhiteSpace(name)) throw new NullReferenceException("Name field does not have a value");
            if (name.Length > 50) throw new InvalidConstraintException("Name is too long: " + name.Length);
            if (suburbCategorisationColumnWidth != null && (suburbCategorisationColumnWidth < MinimumSuburbCategorisationColumnWidth
                || suburbCategorisationColumnWidth > MaximumSuburbCategorisationColumnWidth))
                throw new ArgumentOutOfRangeException(String.Format("Column width {0} is outside the allowed range of {1} - {2}", suburbCategorisationColumnWidth,
                    MinimumSuburbCategorisationColumnWidth, MaximumSuburbCategorisationColumnWidth));
            if (suburbCategorisationColumnWidth == null && showInSuburbCategorisation)
                throw new ArgumentOutOfRangeException("No column width provided when set to be shown in Suburb categorisation");

            entity.ListOrder = listOrder;
            entity.Name = name;
            entity.Status = status;
            entity.ShowInCategorisation = showInSuburbCategorisation;
            entity.UpdatedByID = UpdatedByID;
            entity.UpdatedDate = DateTime.Now;
            entity.UserAssignable = userAssignable;
            entity.DisplayColumnWidth = showInSuburbCategorisation ? suburbCategorisationColumnWidth : null;
            entity.AllocationAdminFilter = allocationAdminFilter;
            entity.UseSearchControl = useSearchControl;
            entity.AllocationExportGroup = allocationExportGroup;
            entity.KPIFilter = kpiFilter;

            return entity;
        }
        #endregion Business Methods
    }
}
