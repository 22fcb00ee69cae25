using EasyLinkBusiness.Models;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class MenuAllocationWorkbookStatusRepository : RepositoryMS<MenuEHAAllocationWorkbookStatus>
    {
        public MenuAllocationWorkbookStatusRepository(MultiContextUnitOfWork unitOfWork) : base()
        {
            this.unitOfWork = unitOfWork;
        }

        public override MenuEHAAllocationWorkbookStatus getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAAllocationWorkbookStatus> GetQueryByID(int id)
        {
            IQueryable<MenuEHAAllocationWorkbookStatus> query = GetQuery();
            query = query.Where(s => s.ID == id);
            return query;
        }

        protected internal IQueryable<MenuEHAAllocationWorkbookStatus> GetQuery()
        {
            return Context<EasyLinkEntities>().MenuEHAAllocationWorkbookStatus.Select(_s => _s);
        }

        protected internal IQueryable<MenuEHAAllocationWorkbookStatus> GetActiveQueryOrdered()
        {
            return GetQuery().
                   Where(s => s.Status).
                   OrderBy(s => s.ListOrder);
        }
    }
}
