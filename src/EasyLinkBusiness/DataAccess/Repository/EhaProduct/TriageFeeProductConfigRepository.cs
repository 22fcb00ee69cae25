using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EhaProduct
{
    #region TriageFeeProductConfigRepository

    public class TriageFeeProductConfigRepository : UOWPatternLib.RepositoryMS<MenuEHAProductTriageFeeConfig>
    {
        #region constructor
        public TriageFeeProductConfigRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region repository base methods

        public override MenuEHAProductTriageFeeConfig getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAProductTriageFeeConfig> GetQueryByID(int id)
        {
            return GetQuery().Where(c => c.ID == id);
        }
        #endregion


        protected internal IQueryable<MenuEHAProductTriageFeeConfig> GetQuery()
        {
           return Context<EasyLinkEntities>().MenuEHAProductTriageFeeConfig.Select(_c => _c);
        }

        protected internal IQueryable<MenuEHAProductTriageFeeConfig> GetQueryByClientIDs(List<int> clientCompanyIDs)
        {
            return GetQuery().Where(t => clientCompanyIDs.Contains(t.ClientCompanyID));
        }

        protected internal MenuEHAProductTriageFeeConfig Add(
            int clientCompanyID,
            int? subscriptionClientProductID,
            int clientProductID,
            int priceTypeID,
            int insertedByID)
        {
            MenuEHAProductTriageFeeConfig configItem = new MenuEHAProductTriageFeeConfig();

            configItem.ClientCompanyID = clientCompanyID;
            configItem.SubscriptionClientProductID = subscriptionClientProductID;
            configItem.ClientProductID = clientProductID;
            configItem.PriceTypeID = priceTypeID;
            configItem.Status = true;

            configItem.InsertedByID = insertedByID;
            configItem.InsertedDate = DateTime.Now;

            Context<EasyLinkEntities>().MenuEHAProductTriageFeeConfig.Add(configItem);

            return configItem;
        }
    }
    #endregion
}
