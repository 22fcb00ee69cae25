using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MenuMemberBillingAddressTypeRepository : RepositoryMS<MenuMemberBillingAddressType>
    {
        public MenuMemberBillingAddressTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MenuMemberBillingAddressType getEntityByID(Int32 id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuMemberBillingAddressType> GetQueryByID(Int32 id)
        {
            return Context<EasyBuildClientEntities>().MenuMemberBillingAddressType.Where(_t => _t.ID == id).Select(_t => _t);
        }

        public List<EasyLinkKVP<string, string>> GetTypesForDDL()
        {
            return GetQuery().Where(t => t.Status).OrderBy(t=>t.ListOrder).Select(t => new EasyLinkKVP<string, string>() { Key = t.ID.ToString(), Value = t.TypeName }).ToList();
        }
        protected internal IQueryable<MenuMemberBillingAddressType> GetQuery()
        {
            return Context<EasyBuildClientEntities>().MenuMemberBillingAddressType.Select(_t => _t);
        }
        protected internal List<EasyLinkKVP<Int32, bool>> GetTypesForBillingCheck()
        {
            return GetQuery().Select(t => new EasyLinkKVP<Int32, bool>() { Key = t.ID, Value = t.IsBilling }).ToList();
        }
        public IQueryable<MenuMemberBillingAddressType> GetQueryByIDList(List<int> idList)
        {
            return Context<EasyBuildClientEntities>().MenuMemberBillingAddressType.Where(t => idList.Contains(t.ID)).Select(_t => _t);
        }
    }
}
