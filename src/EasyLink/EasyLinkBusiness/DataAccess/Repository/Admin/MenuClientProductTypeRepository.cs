using EasyLinkBusiness.Models;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class MenuClientProductTypeRepository : RepositoryMS<MenuEHAClientProductType>
    {
        public MenuClientProductTypeRepository(MultiContextUnitOfWork unitOfWork) : base()
        {
            this.unitOfWork = unitOfWork;
        }

        public override MenuEHAClientProductType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAClientProductType> GetQueryByID(int id)
        {
            IQueryable<MenuEHAClientProductType> query = GetQuery();
            query = query.Where(pt => pt.ID == id);
            return query;
        }

        protected internal IQueryable<MenuEHAClientProductType> GetQuery()
        {
            return Context<EasyLinkEntities>().MenuEHAClientProductType.Select(_pt => _pt);
        }

        protected internal IQueryable<MenuEHAClientProductType> GetQueryByActiveOrdered()
        {
            return GetQuery().
                   Where(pt => pt.Status).
                   OrderBy(pt => pt.ListOrder);
        }
    }
}
