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

    public class TriageFeeProductConfigRepository : UOWPatternLib.RepositoryMS<MenuDALDEFENProductTriageFeeConfig>
    {
        #region constructor
        public TriageFeeProductConfigRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region repository base methods

        public override MenuDALDEFENProductTriageFeeConfig getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuDALDEFENProductTriageFeeConfig> GetQueryByID(int id)
        {
            return GetQuery().Where(c => c.ID == id);
        }
        #endregion


        protected internal IQueryable<MenuDALDEFENProductTriageFeeConfig> GetQuery()
        {
           return Context<EasyLinkEntities>().MenuDALDEFENProductTriageFeeConfig.Select(_c => _c);
        }

        protected internal IQueryable<MenuDALDEFENProductTriageFeeConfig> GetQueryByClientIDs(List<int> clientCompanyIDs)
        {
            return GetQuery().Where(t => clientCompanyIDs.Contains(t.ClientCompanyID));
        }

        protected internal MenuDALDEFENProductTriageFeeConfig Add(
            int clientCompanyID,
            int? subscriptionClientProductID,
            int clientProductID,
            int priceTypeID,
            int insertedByID)
        {
            MenuDALDEFENProductTriageFeeConfig configItem = new MenuDALDEFENProductTriageFeeConfig();

            configItem.ClientCompanyID = clientCompanyID;
            configItem.SubscriptionClientProductID = subscriptionClientProductID;
            configItem.ClientProductID = clientProductID;
            configItem.PriceTypeID = priceTypeID;
            configItem.Status = true;

            configItem.InsertedByID = insertedByID;
            configItem.InsertedDate = DateTime.Now;

            Context<EasyLinkEntities>().MenuDALDEFENProductTriageFeeConfig.Add(configItem);

            return configItem;
        }
    }
    #endregion
}
