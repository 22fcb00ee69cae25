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
    public class MenuDiscountTypeRepository : RepositoryMS<MenuDiscountType>
    {
        public MenuDiscountTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MenuDiscountType getEntityByID(Int32 id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuDiscountType> GetQueryByID(Int32 id)
        {
            return from _tt in Context<EasyBuildClientEntities>().MenuDiscountType where _tt.ID == id select _tt;
        }

        protected internal IQueryable<MenuDiscountType> GetQueryByIDList(List<Int32> idList)
        {
            return (from t in Context<EasyBuildClientEntities>().MenuDiscountType where idList.Contains(t.ID) select t).Select(_tt => _tt);
        }

        protected internal IQueryable<MenuDiscountType> GetQueryByStatus(bool? status)
        {
            if (status.HasValue)
                return from _tt in Context<EasyBuildClientEntities>().MenuDiscountType where _tt.Status == status.Value select _tt;
            else
                return from _tt in Context<EasyBuildClientEntities>().MenuDiscountType  select _tt;
        }
    }
}
