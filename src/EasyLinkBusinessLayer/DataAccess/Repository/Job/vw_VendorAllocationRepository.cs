using EasyLinkBusiness.Models;
using System;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class vw_VendorAllocationRepository : RepositoryMS<vw_DALDEFENVendorAllocation>
    {
        public vw_VendorAllocationRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public override vw_DALDEFENVendorAllocation getEntityByID(int id)
        {
            throw new NotSupportedException("This view has a composite key. Get by ID is therefore not supported");
        }

        public override IQueryable<vw_DALDEFENVendorAllocation> GetQueryByID(int id)
        {
            throw new NotSupportedException("This view has a composite key. Get by ID is therefore not supported");
        }

        protected internal IQueryable<vw_DALDEFENVendorAllocation> GetQuery()
        {
            return Context<EasyLinkEntities>().vw_DALDEFENVendorAllocation.Select(_v => _v);
        }

        protected internal IQueryable<vw_DALDEFENVendorAllocation> GetQueryBySuburbIDJobTypeID(int suburbID, int jobtypeID)
        {
            return GetQuery().Where(_v => _v.SuburbID == suburbID && _v.JobTypeID == jobtypeID);

        }

    }
}
