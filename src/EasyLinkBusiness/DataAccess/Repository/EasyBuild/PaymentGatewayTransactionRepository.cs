using System;
using System.Linq;
using System.Data.Entity;
using UOWPatternLib;
using EasyLinkBusiness;
using System.Linq.Expressions;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class PaymentGatewayTransactionRepository : RepositoryMS<PaymentGatewayTransaction>
    {
        public PaymentGatewayTransactionRepository(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }

        #region Get Methods

        public PaymentGatewayTransaction getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<PaymentGatewayTransaction> GetQueryByID(int id)
        {
            return GetQuery().Where(_pgt => _pgt.ID == id);
        }

        protected internal IQueryable<PaymentGatewayTransaction> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().PaymentGatewayTransaction.Select(_pgt => _pgt);
        }

        protected internal int GetTransactionCountByJobID(int jobID)
        {
            return GetQuery().Where(pgt => pgt.JobID == jobID).Select(pgt => pgt.ID).Count();
        }

        #endregion
    }
}
