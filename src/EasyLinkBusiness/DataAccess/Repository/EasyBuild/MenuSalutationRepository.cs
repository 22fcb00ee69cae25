#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkGlobals;
using EasyLinkBusiness.Models;
using System.Data.Entity;
using UOWPatternLib;
using System.Data;
using System.Linq.Expressions;
#endregion

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class MenuSalutationRepository : RepositoryMS<MenuSalutation>
    {
        public MenuSalutationRepository(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }

        public MenuSalutation getEntityByID(int id)
        {
            return (GetQueryByID(id)).FirstOrDefault();
        }

        public IQueryable<MenuSalutation> GetQueryByID(int id)
        {
            return Context<EasyBuildCoreEntities>().MenuSalutation
                .Where(_m => _m.ID == id)
                .Select(_m => _m);
        }

        public List<EasyLinkKVP<String, String>> GetSalutationDDL()
        {
            return Context<EasyBuildCoreEntities>().MenuSalutation
                .Where(_m => _m.Status == false || ((bool?)(_m.ID == 11) ?? false))
                .OrderBy(_m => _m.ListOrder)
                .Select(_m => new EasyLinkKVP<String, String>
                {
                    Key = _m.ID.ToString(),
                    Value = _m.Name
                }).ToList();

        }

        protected internal IQueryable<MenuSalutation> FindSalutationByNameQuery(String salutationName)
        {
            var _identityQuery =
            Context<EasyBuildCoreEntities>().MenuSalutation
                .Where(
                       _m => _m.Status == false
                   &&
                   ((bool?)(_m.Name.Trim().Equals(salutationName, StringComparison.CurrentCultureIgnoreCase)) ?? false)
                 )
               .Select(_m => _m);

            return _identityQuery;
        }

        protected internal IQueryable<MenuSalutation> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().MenuSalutation
                .Select(_m => _m);
        }
    }
}
