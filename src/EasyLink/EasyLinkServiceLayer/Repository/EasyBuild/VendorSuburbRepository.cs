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
    public class VendorSuburbRepository : RepositoryMS<VendorSuburb>
    {
        #region Constructors

        public VendorSuburbRepository(MultiContextUnitOfWork unitOfWork)
        {
            base.unitOfWork = unitOfWork;
        }

        #endregion

        #region Repository Methods

        public override VendorSuburb getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<VendorSuburb> GetQueryByID(int id)
        {
            return GetQuery().Where(_vs => _vs.ID == id);
        }
        #endregion

        #region Internal Logic

        protected internal IQueryable<VendorSuburb> GetQuery()
        {
            return (from _vs in Context<EasyBuildCoreEntities>().VendorSuburb
                    select _vs);
        }

        protected internal IQueryable<VendorSuburb> GetQueryByCompanyID(int companyID)
        {
            return GetQuery().Where(
                _vs =>
                (_vs.CompanyID.HasValue) && (_vs.CompanyID.Value == companyID)
            );
        }

        protected internal IQueryable<VendorSuburb> GetQueryByJALVIREN()
        {
            return this.GetQueryByCompanyID(29);
        }

        protected internal IQueryable<VendorSuburb> GetQueryByJALVIRENVendorID(int vendorID)
        {
            return this.GetQueryByJALVIREN().Where(
                _vs =>
                (_vs.VendorID.HasValue) && (_vs.VendorID.Value == vendorID)
            );
        }

        protected internal IQueryable<VendorSuburb> GetQueryByJALVIRENSuburbID(int suburbID)
        {
            return this.GetQueryByJALVIREN().Where(
                _vs =>
                (_vs.SuburbID.HasValue) && (_vs.SuburbID.Value == suburbID)
            );
        }

        protected internal VendorSuburb Delete(VendorSuburb entity)
        {
            if (entity == null)
            {
                throw new NullReferenceException("No Vendor Suburb provided to Delete");
            }
            else
            {
                var _dbSet = Context<EasyBuildCoreEntities>().VendorSuburb;
                if (Context<EasyBuildCoreEntities>().Entry(entity).State == System.Data.Entity.EntityState.Detached)
                    _dbSet.Attach(entity);
                _dbSet.Remove(entity);
            }
            return entity;
        }

        protected internal VendorSuburb Add(int vendorID, int suburbID,
                        int priorityID, int easyBuildEmployeeID)
        {
            if ((priorityID <= 0) || (priorityID > 10))
                throw new System.Data.ConstraintException("Priority ID is not a valid value. Must be between 1 & 10. Supplied: " + priorityID);

            VendorSuburb _vs = new VendorSuburb();
            _vs.CompanyID = 29;
            _vs.InsertedByID = easyBuildEmployeeID;
            _vs.InsertedDate = DateTime.Now;
            _vs.VendorID = vendorID;
            _vs.PriorityID = priorityID;
            _vs.SuburbID = suburbID;

            Context<EasyBuildCoreEntities>().VendorSuburb.Add(_vs);

            return _vs;
        }


        #endregion
    }
}
