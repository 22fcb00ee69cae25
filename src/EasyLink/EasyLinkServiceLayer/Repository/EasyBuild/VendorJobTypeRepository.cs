#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using UOWPatternLib;

using EasyLinkBusiness.Models;
#endregion
namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class VendorJobTypeRepository : RepositoryMS<VendorJobType>
    {
        #region Constructors

        public VendorJobTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            base.unitOfWork = unitOfWork;
        }

        #endregion

        #region Repository Methods

        public override VendorJobType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<VendorJobType> GetQueryByID(int id)
        {
            return GetQuery().Where(_vj => _vj.ID == id);
        }

        #endregion

        #region Internal Logic

        protected internal IQueryable<VendorJobType> GetQuery()
        {
            return (from _vj in Context<EasyBuildCoreEntities>().VendorJobType
                    select _vj);
        }

        protected internal IQueryable<VendorJobType> GetQueryByCompanyID(int companyID)
        {
            return GetQuery().Where(
                _vj =>
                (_vj.CompanyID.HasValue) && (_vj.CompanyID.Value == companyID)
            );
        }

        protected internal IQueryable<VendorJobType> GetQueryByJALVIREN()
        {
            return this.GetQueryByCompanyID(29);
        }

        protected internal IQueryable<VendorJobType> GetQueryByJALVIRENVendorID(int vendorID)
        {
            return this.GetQueryByJALVIREN().Where(
                _vj =>
                (_vj.VendorID.HasValue) && (_vj.VendorID.Value == vendorID)
            );
        }

        protected internal IQueryable<VendorJobType> GetQueryByJALVIRENJobTypeID(int jobTypeID)
        {
            return this.GetQueryByJALVIREN().Where(
                _vj =>
                (_vj.JobTypeID.HasValue) && (_vj.JobTypeID.Value == jobTypeID)
            );
        }

        protected internal IQueryable<VendorJobType> GetQueryByJALVIRENVendorIDJobTypeID(int vendorID, int jobTypeID)
        {
            return this.GetQueryByJALVIRENVendorID(vendorID).Where(
                _vj =>
                (_vj.JobTypeID.HasValue) && (_vj.JobTypeID.Value == jobTypeID)
            );
        }

        protected internal VendorJobType Delete(VendorJobType entity)
        {
            if (entity == null)
            {
                throw new NullReferenceException("No Vendor Suburb provided to Delete");
            }
            else
            {
                var _dbSet = Context<EasyBuildCoreEntities>().VendorJobType;
                if (Context<EasyBuildCoreEntities>().Entry(entity).State == System.Data.Entity.EntityState.Detached)
                    _dbSet.Attach(entity);
                _dbSet.Remove(entity);
            }
            return entity;
        }

        protected internal VendorJobType Add(int vendorID, int jobTypeID, int easyBuildEmployeeID)
        {
            if (jobTypeID == 0)
                throw new System.Data.ConstraintException("Job Type ID is not a valid foreign key being zero");

            VendorJobType _vj = new VendorJobType();
            _vj.CompanyID = 29;
            _vj.InsertedByID = easyBuildEmployeeID;
            _vj.InsertedDate = DateTime.Now;
            _vj.JobTypeID = jobTypeID;
            _vj.VendorID = vendorID;

            Context<EasyBuildCoreEntities>().VendorJobType.Add(_vj);

            return _vj;
        }

        #endregion
    }
}
