using EasyLinkBusiness.CRMData;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class DiscountVoucherCodeRepository : RepositoryMS<DiscountVoucherCode>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="unitOfWork">Unit of Work navigator declared in Data Layer</param>
        public DiscountVoucherCodeRepository(MultiContextUnitOfWork unitOfWork)
        {           
            this.unitOfWork = unitOfWork;          
        }

        /// <summary>
        /// To get entity by ID
        /// </summary>
        /// <param name="id">ID of an entity</param>
        /// <returns>Returns a specific entity based on ID</returns>
        public DiscountVoucherCode getEntityByID(Int32 id)
        {
            return GetQueryByID(id).FirstOrDefault();          
        }

        /// <summary>
        /// To get entity by ID
        /// </summary>
        /// <param name="id">ID of an entity</param>
        /// <returns>Returns a specific entity based on ID</returns>
        public DiscountVoucherCode getEntityByIDAll(Int32 id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        /// <summary>
        /// To get entities query by ID
        /// </summary>
        /// <param name="id">ID of an entity</param>
        /// <returns>Returns a query of entities with the given ID</returns>
        public IQueryable<DiscountVoucherCode> GetQueryByID(Int32 id)
        {
            return from _tt in Context<EasyBuildClientEntities>().DiscountVoucherCode where _tt.ID == id select _tt;
        }

        protected internal IQueryable<DiscountVoucherCode> GetQueryByIDList(List<Int32> idList)
        {
            return (from t in Context<EasyBuildClientEntities>().DiscountVoucherCode where idList.Contains(t.ID) select t).Select(_tt => _tt);
        }

        public IQueryable<DiscountVoucherCode> GetDiscountVoucherByNameChannelID(string Name, Int32 channelID)
        {
            return from _s in Context<EasyBuildClientEntities>().DiscountVoucherCode where _s.MenuMemberSourceID == channelID && _s.Name == Name select _s;
        }

        public IQueryable<DiscountVoucherCode> GetDiscountVoucherCodesByClient(Int32? clientID)
        {
            return from _s in Context<EasyBuildClientEntities>().DiscountVoucherCode where 
                       (!clientID.HasValue || _s.ClientCompanyID == clientID.Value) && 
                       (_s.Status == true) select _s;
        }

        public IQueryable<DiscountVoucherCode> GetDiscountVoucherCodesByClientStatus(Int32? clientID, bool? statusID)
        {
            return from _s in Context<EasyBuildClientEntities>().DiscountVoucherCode
                   where
                   (!clientID.HasValue || _s.ClientCompanyID == clientID.Value) &&
                   (!statusID.HasValue || _s.Status == statusID.Value)
                   select _s;
        }
    }
}
