using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness;
using System.Data.Entity;
using System.Linq.Expressions;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class MenuCountryRepository : RepositoryMS<MenuCountry>
    {
        public MenuCountryRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region Get Methods

        public override MenuCountry getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuCountry> GetQueryByID(int id)
        {
            return GetQuery().Where(_mc => _mc.ID == id); ;
        }

        protected internal IQueryable<MenuCountry> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().MenuCountry.Select(_mc => _mc);
        }

        #endregion
        #region Attach and Deattach Methods

        #endregion
    }
}
