using System;
using System.Linq;
using System.Data.Entity.Core.EntityClient;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DTO.CRM;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberRenewalRepository : UOWPatternLib.RepositoryMS<MemberRenewal>
    {
        public MemberRenewalRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MemberRenewal getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MemberRenewal> GetQueryByID(int id)
        {
            return
                from _mr in Context<EasyBuildClientEntities>().MemberRenewal
                where _mr.ID == id && !_mr.IsDeleted
                select _mr;
        }

        public IQueryable<MemberRenewalDTO> GetMemberRenewalDueKPICount(int? clientID, DateTime startDate, DateTime endDate)
        {
            IQueryable<MemberRenewal> query = 
                from _mr in Context<EasyBuildClientEntities>().MemberRenewal 
                where _mr.DateRenewalDue >= startDate && _mr.DateRenewalDue <= endDate
                    && _mr.MemberProduct.JoinDate.HasValue
                    && !_mr.IsDeleted
                select _mr;

            if (clientID.HasValue)
            {
                query = query.Where(r => r.Member.ClientCompanyID == clientID.Value);
            }
            return
                query.Select(_mr => new MemberRenewalDTO
                {
                    MemberID = _mr.MemberID,
                    RenewalDueDate = _mr.DateRenewalDue,
                    InsertedDate = _mr.InsertedDate
                });
        }
        public IQueryable<MemberRenewalDTO> GetMemberProductRenewalDueKPICount(int? clientID, DateTime startDate, DateTime endDate)
        {
            IQueryable<MemberProduct> query =
               from _mp in Context<EasyBuildClientEntities>().MemberProduct
               where _mp.MembershipRenewalDate.HasValue == true
                   && _mp.MembershipRenewalDate >= startDate
                   && _mp.MembershipRenewalDate <= endDate
                     && _mp.JoinDate.HasValue
               select _mp;

            if (clientID.HasValue)
            {
                query = query.Where(r => r.Member.ClientCompanyID == clientID.Value);
            }
            return
                query.Select(_mp => new MemberRenewalDTO
                {
                    MemberID = _mp.MemberID,
                    RenewalDueDate = _mp.MembershipRenewalDate.Value,
                    InsertedDate = _mp.InsertedDate
                });
        }

        protected internal MemberRenewal GetMostRecentRenewal(int memberProductID)
        {
            return 
                (from _mr in Context<EasyBuildClientEntities>().MemberRenewal
                 where _mr.MemberProductID == memberProductID && !_mr.IsDeleted
                 orderby _mr.ID descending
                 select _mr).Take(1).Select(_mr => _mr).FirstOrDefault();
        }

        protected internal IQueryable<MemberRenewal> GetQuery()
        {
            return
                from _mr in Context<EasyBuildClientEntities>().MemberRenewal
                select _mr;
        }
    }
}
