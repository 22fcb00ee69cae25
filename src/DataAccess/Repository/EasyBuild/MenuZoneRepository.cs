using EasyLinkBusiness.Models;
using System.Linq;

using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class MenuZoneRepository : UOWPatternLib.RepositoryMS<MenuZone>
    {
        public MenuZoneRepository(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }
        public MenuZone getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuZone> GetQueryByID(int id)
        {
            return GetQuery().Where(z => z.ID == id);
        }

        protected internal IQueryable<MenuZone> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().MenuZone.Select(_z => _z);
        }
    }
}
