using System.Linq;

using UOWPatternLib;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.KPI
{
    public class KPIRepository : RepositoryMS<EHAJobView>
    {
        public KPIRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MenuEHAKPI GetKPIByID(int KPIID)
        {
            return Context<EasyLinkEntities>().MenuEHAKPI.Where(K => K.ID == KPIID).FirstOrDefault();
        }

        public IQueryable<MemberProduct> GetIncidentRateBaseQuery(int ClientCompanyID)
        {
            IQueryable<MemberProduct> results = Context<EasyBuildClientEntities>().MemberProduct.Where(M => M.Member.ClientCompanyID == ClientCompanyID && M.JoinDate != null).Select(M => M);

            return results;
        }

        protected internal IQueryable<MemberRenewal> GetIncidentRateBaseQueryRenewals(int clientCompanyID)
        {
            IQueryable<MemberRenewal> results = Context<EasyBuildClientEntities>().MemberRenewal.Where(_mr => _mr.Member.ClientCompanyID == clientCompanyID && _mr.IsDeleted == false).Select(_mr => _mr);

            return results;
        }
    }
}
