using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    /// <summary>
    /// The allocation matrix: which vendor, at which priority, covers a suburb for a job type group
    /// </summary>
    public class vw_VendorAllocationMatrixRepository : RepositoryMS<vw_DALDEFENVendorSuburbJobTypeGroup>
    {
        public vw_VendorAllocationMatrixRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public override vw_DALDEFENVendorSuburbJobTypeGroup getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<vw_DALDEFENVendorSuburbJobTypeGroup> GetQueryByID(int id)
        {
            return GetQuery().Where(_v => _v.ID == id);
        }

        protected internal IQueryable<vw_DALDEFENVendorSuburbJobTypeGroup> GetQuery()
        {
            return Context<EasyLinkEntities>().vw_DALDEFENVendorSuburbJobTypeGroup.Select(_v => _v);
        }

        protected internal IQueryable<vw_DALDEFENVendorSuburbJobTypeGroup> GetQueryBySuburbIDListJobTypeGroupIDList(List<int> suburbIDs, List<int> jobTypeGroupIDs)
        {
            return GetQuery().Where(_v => _v.SuburbID.HasValue && suburbIDs.Contains(_v.SuburbID.Value)
                && _v.JobTypeGroupID.HasValue && jobTypeGroupIDs.Contains(_v.JobTypeGroupID.Value));
        }
    }
}
