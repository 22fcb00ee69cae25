using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using UOWPatternLib;


using System.Linq;
using System.Data.SqlClient;
using System.Data;


namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class MenuJobSourceRepository : RepositoryMS<MenuEHAJobSource>
    {

        public MenuJobSourceRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }



        public MenuEHAJobSource getEntityByID(int id) {
            return GetQueryByID(id).FirstOrDefault();
        }



        public IQueryable<MenuEHAJobSource> GetQueryByID(int id)
        {
            return GetQuery().Where(s =>
                s.ID == id
            );
        }



        protected internal IQueryable<MenuEHAJobSource> GetQuery()
        {
            return Context<EasyLinkEntities>().MenuEHAJobSource.Select(_s => _s);
        }
    }
}
