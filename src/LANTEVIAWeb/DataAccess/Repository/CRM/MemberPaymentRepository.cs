using System.Linq;
using UOWPatternLib;
using System.Linq.Expressions;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberPaymentRepository : RepositoryMS<MemberPayment>
    {
        public MemberPaymentRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override MemberPayment getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MemberPayment> GetQueryByID(int id)
        {
            return (from mp in GetQuery()
                    where mp.ID == id
                    select mp);
        }

        protected internal IQueryable<MemberPayment> GetQuery()
        {
            return from _mp in Context<EasyBuildClientEntities>().MemberPayment
                   select _mp;
        }
    }
}
