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

        // a quote counts as provided in time when its first quote header is added within this many hours of the job being received
        private const int QuoteInTimeHours = 48;

        /// <summary>
        /// A client's quoted works jobs (work type 2, not cancelled), optionally of a job type group and of suburbs of a category
        /// </summary>
        private IQueryable<EHAJobView> GetQuotedWorksBaseQuery(int clientID, int? groupID, int? suburbCategoryID)
        {
            var context = Context<EasyLinkEntities>();
            var query = GetQuery().Where(JV => JV.ClientCompanyID == clientID && JV.WorkTypeID == 2 && JV.JRCVD_DateTime.HasValue && JV.JC_Code != "CANCEL");

            if (groupID.HasValue && groupID.Value > 0)
                query = query.Where(JV => context.MenuEHAJobType.Any(jt => jt.ID == JV.JobTypeID && jt.JobTypeGroupID == groupID.Value));

            if (suburbCategoryID.HasValue && suburbCategoryID.Value > 0)
                query = query.Where(JV => context.EHASuburb.Any(s => s.SuburbID == JV.SuburbID && s.CategoryID == suburbCategoryID.Value));

            return query;
        }

        /// <summary>
        /// Quoted works jobs whose quote was accepted (sold)
        /// </summary>
        public IQueryable<EHAJobView> GetQuotedWorksSalesConversionBaseQuery(int clientID, int? groupID, int? suburbCategoryID)
        {
            return GetQuotedWorksBaseQuery(clientID, groupID, suburbCategoryID)
                .Where(JV => JV.EHAJobQuoteHeader.Any(q => q.Accepted));
        }

        /// <summary>
        /// Quoted works jobs whose first quote was provided within QuoteInTimeHours of the job being received
        /// </summary>
        public IQueryable<EHAJobView> GetQuotedWorksProvidedQuoteInTimeBaseQuery(int clientID, int? groupID, int? suburbCategoryID)
        {
            return GetQuotedWorksBaseQuery(clientID, groupID, suburbCategoryID)
                .Where(JV => JV.EHAJobQuoteHeader.Any()
                    && System.Data.Entity.DbFunctions.DiffHours(JV.JRCVD_DateTime, JV.EHAJobQuoteHeader.Min(q => q.InsertedDate)) <= QuoteInTimeHours);
        }
    }
}
