using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class MenuStreetTypeRepository : RepositoryMS<MenuStreetType>
    {
        public MenuStreetTypeRepository(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }

        public MenuStreetType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuStreetType> GetQueryByID(int id)
        {
            return from _m in Context<EasyBuildCoreEntities>().MenuStreetType
                   where _m.ID == id
                   select _m;
        }

        public List<EasyLinkKVP<string, string>> GetStreetTypeNameDDL()
        {
            return (from _m in Context<EasyBuildCoreEntities>().MenuStreetType
                    where _m.Status
                    orderby _m.ListOrder
                    select new EasyLinkKVP<string, string>() { Key = _m.ID.ToString(), Value = _m.Name }).ToList();
        }

        public List<EasyLinkKVP<string, string>> GetStreetTypeCodeDDL()
        {
            return (from _m in Context<EasyBuildCoreEntities>().MenuStreetType
                    where _m.Status
                    orderby _m.ListOrder
                    select new EasyLinkKVP<string, string>() { Key = _m.ID.ToString(), Value = _m.Code }).ToList();
        }

        protected internal IQueryable<MenuStreetType> FindStreetTypeByCodeQuery(string streetTypeCode)
        {
            return from _m in (Context<EasyBuildCoreEntities>().MenuStreetType.Where(_m => _m.Status).Where(_m => (_m.Code).Trim().Equals(streetTypeCode, StringComparison.CurrentCultureIgnoreCase)))
                   select _m;
        }

        protected internal IQueryable<MenuStreetType> FindStreetTypeByNameQuery(string streetTypeName)
        {
            return (from _m in (Context<EasyBuildCoreEntities>().MenuStreetType.Where(_m => _m.Status).Where(_m => (_m.Name).Trim().Equals(streetTypeName, StringComparison.CurrentCultureIgnoreCase)))
                    select _m);
        }

        protected internal IQueryable<MenuStreetType> GetQueryByIDList(List<int> idList)
        {
            return (from _m in Context<EasyBuildCoreEntities>().MenuStreetType
                    where idList.Contains(_m.ID)
                    select _m);
        }

        protected internal IQueryable<MenuStreetType> GetQuery()
        {
            return from _m in Context<EasyBuildCoreEntities>().MenuStreetType
                   select _m;
        }
    }
}
