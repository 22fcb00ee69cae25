using EasyLinkBusiness.CRMData;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberAddressRepository : RepositoryMS<MemberAddress>
    {
        public MemberAddressRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public MemberAddress getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }
        public IQueryable<MemberAddress> GetQueryByID(int id)
        {
            return GetQuery().Where(ma => ma.ID == id);
        }
        protected internal IQueryable<MemberAddress> GetQuery()
        {
            return Context<EasyBuildClientEntities>().MemberAddress.Select(_ma => _ma);
        }
    }
}
