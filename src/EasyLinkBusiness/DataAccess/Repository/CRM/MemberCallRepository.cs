using EasyLinkBusiness.CRMData;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberCallRepository : RepositoryMS<MemberCall>
    {
        public MemberCallRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public override MemberCall getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }
        public override IQueryable<MemberCall> GetQueryByID(int id)
        {
            return GetQuery().Where(mc => mc.ID == id);
        }
        protected internal IQueryable<MemberCall> GetQuery()
        {
            return Context<EasyBuildClientEntities>().MemberCall.Select(_mc => _mc);
        }
    }
}
