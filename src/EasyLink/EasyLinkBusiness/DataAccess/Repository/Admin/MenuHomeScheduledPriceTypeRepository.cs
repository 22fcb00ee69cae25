using EasyLinkBusiness.Models;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class MenuHomeScheduledPriceTypeRepository : RepositoryMS<MenuEHAHomeScheduledPriceType>
    {
        public MenuHomeScheduledPriceTypeRepository(MultiContextUnitOfWork unitOfWork) : base()
        {
            this.unitOfWork = unitOfWork;
        }

        public override MenuEHAHomeScheduledPriceType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAHomeScheduledPriceType> GetQueryByID(int id)
        {
            IQueryable<MenuEHAHomeScheduledPriceType> query = GetQuery();
            query = query.Where(pt => pt.ID == id);
            return query;
        }

        protected internal IQueryable<MenuEHAHomeScheduledPriceType> GetQuery()
        {
            return Context<EasyLinkEntities>().MenuEHAHomeScheduledPriceType.Select(_pt => _pt);
        }

        protected internal IQueryable<MenuEHAHomeScheduledPriceType> GetOrderedQueryByActive()
        {
            return GetQuery().
                Where(pt => pt.Status).
                OrderBy(pt => pt.ListOrder);
        }

    }
}
