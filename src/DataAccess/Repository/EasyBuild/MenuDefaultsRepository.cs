using EasyLinkBusiness.Models;
using System.Linq;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class DefaultsRepository : UOWPatternLib.RepositoryMS<Defaults>
    {
        public DefaultsRepository(UOWPatternLib.MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }
        public Defaults getEntityByID(int id)
        {
            var srch = Context<EasyBuildCoreEntities>().Defaults;

            return srch.Where(_d => _d.RecordID == id).Select(_d => _d).FirstOrDefault();
        }

        public IQueryable<Defaults> GetQueryByID(int id)
        {
            var srch = Context<EasyBuildCoreEntities>().Defaults;

            return srch.Where(_d => _d.RecordID == id).Select(_d => _d);
        }

        protected internal IQueryable<Defaults> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().Defaults.Select(_d => _d);
        }
    }
}
