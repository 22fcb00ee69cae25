using EasyLinkBusiness.DTO.Admin.ClientProduct;
using EasyLinkBusiness.Models;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class vwClientProductRepository : RepositoryMS<vw_EHAClientProduct>
    {
        public vwClientProductRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region public IQueryables

        public override vw_EHAClientProduct getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<vw_EHAClientProduct> GetQueryByID(int id)
        {
            return this.GetQuery().Where(_cp => _cp.ID == id);
        }

        #region protected internal IQueryables

        protected internal IQueryable<vw_EHAClientProduct> GetQuery()
        {
            return Context<EasyLinkEntities>().vw_EHAClientProduct.Select(_cp => _cp);
        }

        protected internal IQueryable<vw_EHAClientProduct> GetQueryByClient(int clientCompanyID)
        {
            return this.GetQuery().Where(cp => cp.ClientCompanyID == clientCompanyID);
        }

        protected internal IQueryable<vw_EHAClientProduct> GetQueryByClientStatusTypeJobType(int clientCompanyID, bool? status, int? productTypeID, int? jobTypeID)
        {
            var query = this.GetQueryByClient(clientCompanyID);

            if (status.HasValue)
                query = query.Where(cp => cp.Status == status.Value);

            if (productTypeID.HasValue)
                query = query.Where(cp => cp.ClientProductTypeID == productTypeID.Value);

            if (jobTypeID.HasValue)
                query = query.Where(cp => cp.JobTypeID != null && cp.JobTypeID == jobTypeID.Value);

            return query;
        }

        protected internal IQueryable<ClientProductDTO> GetDTOQuery(int clientCompanyID, bool? status, int? productTypeID, int? jobTypeID)
        {
            var productsQuery = this.GetQueryByClientStatusTypeJobType(clientCompanyID, status, productTypeID, jobTypeID);
            return productsQuery.Select(cp => new ClientProductDTO
            {
                ClientProductType = cp.ClientProductTypeName,
                ClientProductTypeID = cp.ClientProductTypeID,
                CostPrice = cp.ContractorCost,
                ExternalID = cp.ExternalID,
                ID = cp.ID,
                JobType = cp.JobTypeName,
                JobTypeGroup = cp.JobTypeGroupName,
                ProductCode = cp.ProductCode,
                SalesPrice = cp.SalesPrice,
                Status = cp.Status
            });
        }

        #endregion

        #endregion
    }
}
