namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobQuoteItemRepository : RepositoryMS<EHAJobQuoteItem>
    {
        public JobQuoteItemRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAJobQuoteItem getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAJobQuoteItem> GetQueryByID(int id)
        {
            return GetQuery().Where(h => h.ID == id);
        }

        protected internal IQueryable<EHAJobQuoteItem> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAJobQuoteItem.Select(_h => _h);
        }
    }

}
