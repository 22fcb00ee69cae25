using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Utilities = EasyLinkBusiness.Utilities;
using EasyLinkBusiness.CRMData;
using System.Data.SqlClient;
using LANTEVIA.Libraries;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MenuContactMethodRepository : UOWPatternLib.RepositoryMS<MenuContactMethod>
    {

        public MenuContactMethodRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public MenuContactMethod getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }

        public IQueryable<MenuContactMethod> GetQueryByID(int id)
        {
            IQueryable<MenuContactMethod> query = from m in GetQuery()
                                                  where m.ID == id
                                                  select m;
            return query;
        }


        /// <summary>
        /// gets a Contact Method name list
        /// </summary>
        /// <returns></returns>
        public List<EasyLinkKVP<string, string>> GetMethodsForDDL()
        {
            List<EasyLinkKVP<string, string>> list = (from m in GetQuery()
                                                      where m.Status
                                                      select new EasyLinkKVP<string, string> { Key = m.ID.ToString(), Value = m.Name }).ToList();
            return list;
        }

        /// <summary>
        /// Queries the database returning all <see cref="MenuContactMethod"/> records.
        /// </summary>
        /// <returns><see cref="IQueryable"/> of entities <seealso cref="MenuContactMethod"/> </returns>
        protected internal IQueryable<MenuContactMethod> GetQuery()
        {
            IQueryable<MenuContactMethod> result = from _m in Context<EasyBuildClientEntities>().MenuContactMethod select _m;
            return result;
        }
    }
}
