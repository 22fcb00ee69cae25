using System;
using System.Linq;
using System.Data;

using UOWPatternLib;

using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuSuburbCategoryTypeRepository
        : RepositoryMS<MenuEHASuburbCategoryType>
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
        public override MenuEHASuburbCategoryType getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }
        public override IQueryable<MenuEHASuburbCategoryType> GetQueryByID(int id)
        {
            return GetQuery()
                .Where(t => t.ID == id);
        }
        #endregion Data Access Methods

        #region Helper Methods
        protected internal IQueryable<MenuEHASuburbCategoryType> GetQuery()
        {
            return from _t in Context<EasyLinkEntities>().MenuEHASuburbCategoryType select _t;
        }
        #endregion Helper Methods

        #region Business Methods
        protected internal IQueryable<MenuEHASuburbCategoryType> GetQueryByAllocationExportGroup()
        {
            return GetQuery().Where(t => t.AllocationExportGroup);
        }

        protected internal MenuEHASuburbCategoryType Add(string name, bool userAssignable, bool showInSuburbCategorisation,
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

            MenuEHASuburbCategoryType t = new MenuEHASuburbCategoryType()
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
            unitOfWork.context<EasyLinkEntities>().MenuEHASuburbCategoryType.Add(t);

            return t;
        }

        protected internal MenuEHASuburbCategoryType Update(int suburbCategoryTypeID, string name, bool status,
            bool userAssignable, bool showInSuburbCategorisation,
            int? suburbCategorisationColumnWidth, bool allocationAdminFilter, bool useSearchControl, bool allocationExportGroup,
            bool kpiFilter, int listOrder, int UpdatedByID)
        {
            MenuEHASuburbCategoryType entity = getEntityByID(suburbCategoryTypeID);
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
