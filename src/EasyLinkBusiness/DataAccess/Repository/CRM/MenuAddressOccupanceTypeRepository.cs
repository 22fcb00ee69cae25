using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MenuAddressOccupanceTypeRepository : RepositoryMS<MenuAddressOccupanceType>
    {
         public MenuAddressOccupanceTypeRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public override MenuAddressOccupanceType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuAddressOccupanceType> GetQueryByID(int id)
        {
            return GetQuery().Where(o => o.ID == id);
        }

        public List<EasyLinkKVP<string, string>> GetTypesForDDL()
        {
            return GetQuery().Where(o => o.Status).OrderBy(o => o.ListOrder).Select(o => new EasyLinkKVP<string, string>()
            {
                Key = o.ID.ToString(),
                Value = o.Name
            }).ToList();
        }
        protected internal IQueryable<MenuAddressOccupanceType> GetQuery()
        {
            return Context<EasyBuildClientEntities>().MenuAddressOccupanceType.Select(_o => _o);
        }
        protected internal IQueryable<MenuAddressOccupanceType> GetQueryByIDList(List<int> idList)
        {
            return GetQuery().Where(o => idList.Contains(o.ID));
        }
    }
}
