namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobQuoteItemRepository : RepositoryMS<DALDEFENJobQuoteItem>
    {
        public JobQuoteItemRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override DALDEFENJobQuoteItem getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<DALDEFENJobQuoteItem> GetQueryByID(int id)
        {
            return GetQuery().Where(h => h.ID == id);
        }

        protected internal IQueryable<DALDEFENJobQuoteItem> GetQuery()
        {
            return Context<EasyLinkEntities>().DALDEFENJobQuoteItem.Select(_h => _h);
        }
    }

}
