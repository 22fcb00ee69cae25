using System.Linq;
using UOWPatternLib;
using System.Linq.Expressions;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberSessionRepository : RepositoryMS<MemberSession>
    {
        public MemberSessionRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override MemberSession getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MemberSession> GetQueryByID(int id)
        {
            return (from ms in GetQuery()
                    where ms.ID == id
                    select ms);
        }

        protected internal IQueryable<MemberSession> GetQuery()
        {
            return from _ms in Context<EasyBuildClientEntities>().MemberSession
                   select _ms;
        }
    }
}
