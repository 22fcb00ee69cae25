using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using System.Linq.Expressions;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberBillingAddressRepository : RepositoryMS<MemberBillingAddress>
    {
        public MemberBillingAddressRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MemberBillingAddress getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MemberBillingAddress> GetQueryByID(int id)
        {
            return (from mba in GetQuery()
                    where mba.ID == id
                    select mba);
        }
         
        public MemberBillingAddress GetQueryByMemberID(int memberID)
        {
            return (from mba in GetQuery()
                    where mba.MemberID == memberID
                    select mba).FirstOrDefault();
        }

        public List<MemberBillingAddress> GetMemberBillingAddress(int memberID)
        {
            System.Linq.IQueryable<EasyLinkBusiness.CRMData.MemberBillingAddress> iQueryable;

            iQueryable = from mba in GetQuery()
                         where mba.MemberID == memberID
                         select mba;

            return iQueryable.ToList();
        }

        protected internal IQueryable<MemberBillingAddress> GetQuery()
        {
            return from _mba in Context<EasyBuildClientEntities>().MemberBillingAddress
                   select _mba;
        }
    }
}
