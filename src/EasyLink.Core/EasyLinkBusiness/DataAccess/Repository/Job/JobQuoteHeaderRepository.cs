namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobQuoteHeaderRepository : RepositoryMS<EHAJobQuoteHeader>
    {
        public JobQuoteHeaderRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAJobQuoteHeader getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAJobQuoteHeader> GetQueryByID(int id)
        {
            return GetQuery().Where(h => h.ID == id);
        }

        protected internal IQueryable<EHAJobQuoteHeader> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAJobQuoteHeader.Select(_h => _h);
        }

        protected internal IQueryable<EHAJobQuoteHeader> GetQueryByJobID(int jobID)
        {
            return GetQuery().Where(h => h.JobID == jobID);
        }
    }

}
