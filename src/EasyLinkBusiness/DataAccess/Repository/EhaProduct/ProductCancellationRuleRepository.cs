using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EhaProduct
{
    #region ProductCancellationRuleRepository

    public class ProductCancellationRuleRepository : UOWPatternLib.RepositoryMS<EHAProductCancellationRule>
    {
        #region constructor
        public ProductCancellationRuleRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region repository base methods

        public override EHAProductCancellationRule getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAProductCancellationRule> GetQueryByID(int id)
        {
            return GetQuery().Where(r => r.ID == id);
        }
        #endregion


        protected internal IQueryable<EHAProductCancellationRule> GetQuery()
        {
           return Context<EasyLinkEntities>().EHAProductCancellationRule.Select(_r => _r);
          
        }

        protected internal IQueryable<EHAProductCancellationRule> GetQueryByClientIDCompletionCodeIDandWEF(int clientCompanyID, int completionCodeID, EasyLinkGlobals.Enums.JobWorkType workTypeID, DateTime jobReceived)
        {
            return GetQuery().Where(r => r.Status &&
                                            r.ClientCompanyID == clientCompanyID && 
                                            r.WorkTypeID == (int)workTypeID &&
                                            r.WithEffectDate < jobReceived &&
                                            r.EHAProductCancellationRuleCompletionCode.Where(cc => cc.CompletionCodeID == completionCodeID).Any());
         
        }
    }
    #endregion
}
