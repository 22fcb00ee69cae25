using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using UOWPatternLib;


using System.Linq;
using System.Data.SqlClient;
using System.Data;


namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class MenuJobEventRepository : RepositoryMS<MenuEHAJobEvent>
    {

        public MenuJobEventRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override MenuEHAJobEvent getEntityByID(int id) {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAJobEvent> GetQueryByID(int id) {
			return GetQuery().Where(e => e.ID == id);
		}




        protected internal IQueryable<MenuEHAJobEvent> GetQuery() {
            return Context<EasyLinkEntities>().MenuEHAJobEvent.Select(_e => _e);
        }
    }
}
