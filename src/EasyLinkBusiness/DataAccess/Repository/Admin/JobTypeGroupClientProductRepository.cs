using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using System.Data.Entity;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class JobTypeGroupClientProductRepository : RepositoryMS<JobTypeGroupClientProduct>
    {

        public JobTypeGroupClientProductRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }


        public JobTypeGroupClientProduct getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public JobTypeGroupClientProduct GetQueryByJobTypeGroupAndClientSubscriptionProduct(int jobTypeGroupID, int clientSubscriptionProductID)
        {
            var q = from _c in Context<EasyBuildClientEntities>().JobTypeGroupClientProduct
                    where _c.JobTypeGroupID == jobTypeGroupID && _c.ClientSubscriptionProductID == clientSubscriptionProductID
                    select _c;

            return q.FirstOrDefault();
        }

        public List<int> GetQueryByJobGroupTypeID(int jobTypeGroupID)
        {
            var q = from _ti in Context<EasyBuildClientEntities>().JobTypeGroupClientProduct
                    where _ti.JobTypeGroupID == jobTypeGroupID && _ti.IsDeleted == false
                    select _ti.ClientSubscriptionProductID;

            return q.ToList();
        }

        public List<JobTypeGroupClientProduct> GetClientSubscriptionProductsByJobGroupTypeID(int jobTypeGroupID)
        {
            var q = from _ti in Context<EasyBuildClientEntities>().JobTypeGroupClientProduct
                    where _ti.JobTypeGroupID == jobTypeGroupID
                    select _ti;

            return q.ToList();            
        }

        public EasyLinkKVP<int, string> GetKVPByJobTypeGroupAndClientSubscriptionProduct(int jobTypeGroupID, int clientSubscriptionProductID)
        {
            var q = from _ti in Context<EasyBuildClientEntities>().JobTypeGroupClientProduct
                    where _ti.JobTypeGroupID == jobTypeGroupID && _ti.ClientSubscriptionProductID == clientSubscriptionProductID && _ti.IsDeleted == false
                    select new EasyLinkKVP<int, string>
                           {
                               Key = _ti.MenuClientSubscriptionProduct.ID,
                               Value = _ti.MenuClientSubscriptionProduct.Name
                           };

            return q.FirstOrDefault();
        }

        protected internal IQueryable<JobTypeGroupClientProduct> GetQuery()
        {
            var q = from _c in Context<EasyBuildClientEntities>().JobTypeGroupClientProduct
                    select _c;

            return q;
        }
    }
}
