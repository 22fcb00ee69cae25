using EasyLinkBusiness.Models;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class vw_JobSMSDataRepository : RepositoryMS<vw_DALDEFENJobSMSData>
    {
        public vw_JobSMSDataRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public override vw_DALDEFENJobSMSData getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<vw_DALDEFENJobSMSData> GetQueryByID(int id)
        {
            return GetQuery().Where(_j => _j.JOBID == id);
        }

        protected internal IQueryable<vw_DALDEFENJobSMSData> GetQuery()
        {
            return Context<EasyLinkEntities>().vw_DALDEFENJobSMSData.Select(_j => _j);
        }
    }
}
