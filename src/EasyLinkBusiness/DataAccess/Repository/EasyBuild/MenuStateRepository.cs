#region Namespaces
using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkGlobals;
using UOWPatternLib;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;
using System.Linq.Expressions;
using System.Data.Entity.Core.Objects.DataClasses;
#endregion

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class MenuStateRepository : RepositoryMS<MenuCountryState>
    {
        public MenuStateRepository (MultiContextUnitOfWork uow) 
        {
            unitOfWork = uow;
        }

        public MenuCountryState getEntityByID(int id)
        {
            return (GetQueryByID(id)).FirstOrDefault();
        }

        public IQueryable<MenuCountryState> GetQueryByID(int id)
        {
            return Context<EasyBuildCoreEntities>().MenuCountryState
                .Where(_s => _s.ID == id)
                .Select(_s => _s);
        }

        protected internal IQueryable<MenuCountryState> GetQueryByIDList(List<int> idList)
        {
            var _identityQuery = 
                Context<EasyBuildCoreEntities>().MenuCountryState
                .Where(s => idList.Contains(s.ID))
                .Select(_s => _s);

            return _identityQuery;

        }

        protected internal IQueryable<MenuCountryState> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().MenuCountryState
                .Select(_s => _s);
        }

        protected internal IQueryable<MenuCountryState> LookupQueryByName(String stateName)
            {
                return Context<EasyBuildCoreEntities>().MenuCountryState
                    .Where(_s => _s.Name.Equals(stateName, StringComparison.CurrentCultureIgnoreCase))
                    .Select(_s => _s);

            }


        /// <summary>
        /// Returns a list of named states by country
        /// </summary>
        /// <param name="countryID">ID of the country to list states for</param>
        /// <returns>List of KVPs containing StateID, StateName</returns>
        public List<EasyLinkKVP<String, String>> GetDDLStatesByCountry(int countryID)
        {
            return Context<EasyBuildCoreEntities>().MenuCountryState
                .Where(_cs => _cs.CountryID == countryID)
                .Select(_cs => new EasyLinkKVP<String, String>()
                {
                    Key = _cs.ID.ToString(),
                    Value = _cs.Name
                }).ToList();
        }
    }
}
