namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobQuoteHeaderRepository : RepositoryMS<DALDEFENJobQuoteHeader>
    {
        public JobQuoteHeaderRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override DALDEFENJobQuoteHeader getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<DALDEFENJobQuoteHeader> GetQueryByID(int id)
        {
            return GetQuery().Where(h => h.ID == id);
        }

        protected internal IQueryable<DALDEFENJobQuoteHeader> GetQuery()
        {
            return Context<EasyLinkEntities>().DALDEFENJobQuoteHeader.Select(_h => _h);
        }

        protected internal IQueryable<DALDEFENJobQuoteHeader> GetQueryByJobID(int jobID)
        {
            return GetQuery().Where(h => h.JobID == jobID);
        }
    }

}
