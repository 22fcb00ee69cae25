using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using UOWPatternLib;


using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity.Core.Objects;

namespace EasyLinkBusiness.DataAccess.Repository.Job {
    public class EasyBuildJobRepository : RepositoryMS<vw_DALDEFEN_EBJobDetails>
    {
        public EasyBuildJobRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public vw_DALDEFEN_EBJobDetails GetByID(int id) {
			return Context<EasyLinkEntities>().vw_DALDEFEN_EBJobDetails.Where(_j=>_j.ID == id).Select(_j=>_j).FirstOrDefault();
		}



        public override vw_DALDEFEN_EBJobDetails getEntityByID(int id) {
            return GetQueryByID(id).FirstOrDefault();
        }



        public override IQueryable<vw_DALDEFEN_EBJobDetails> GetQueryByID(int id)
		{
			return GetQuery().Where ( e =>
				e.ID == id
			);
		}


		protected internal IQueryable<vw_DALDEFEN_EBJobDetails> GetQuery()
		{
            return Context<EasyLinkEntities>().vw_DALDEFEN_EBJobDetails.Select(_e => _e);
		}

    }
}
