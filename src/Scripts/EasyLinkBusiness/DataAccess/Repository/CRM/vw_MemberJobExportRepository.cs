using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    /// <summary>
    /// Repository for vw_MemberJobExport.
    /// Returns IQueryable to support deferred execution.
    /// </summary>
    public class vw_MemberJobExportRepository : UOWPatternLib.RepositoryMS<vw_MemberJobExport> {
        public vw_MemberJobExportRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;
        }

        public override vw_MemberJobExport getEntityByID(int id) {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<vw_MemberJobExport> GetQueryByID(int id) {
            return this.GetQuery().Where(j => j.ID == id);
        }

        protected internal IQueryable<vw_MemberJobExport> GetQuery() {
            var query = this.Context<EasyBuildClientEntities>().vw_MemberJobExport
                            .Select(_j => _j);
            return query;
        }

        /// <summary>
        /// Returns filtered IQueryable for export, with AsNoTracking.
        /// </summary>
        protected internal IQueryable<vw_MemberJobExport> GetQueryForExport(
            List<int> clientCompanyIDs, DateTime? startDate, DateTime? endDate) {
            var query = GetQuery().AsNoTracking();

            if (clientCompanyIDs.Count > 0)
                query = query.Where(j => j.ClientCompanyID.HasValue &&
                    clientCompanyIDs.Contains(j.ClientCompanyID.Value));

            if (startDate.HasValue)
                query = query.Where(j => j.JobLinkDate > startDate.Value);

            if (endDate.HasValue) {
                var endOfDay = new DateTime(endDate.Value.Year, endDate.Value.Month, endDate.Value.Day).AddDays(1);
                query = query.Where(j => j.JobLinkDate < endOfDay);
            }

            return query;
        }

        protected internal IQueryable<vw_MemberJobExport> GetQueryForExport(
            int? clientCompanyID, DateTime? startDate, DateTime? endDate) {
            var query = GetQuery().AsNoTracking();

            if (clientCompanyID.HasValue)
                query = query.Where(j => j.ClientCompanyID.HasValue &&
                    j.ClientCompanyID.Value == clientCompanyID.Value);

            if (startDate.HasValue)
                query = query.Where(j => j.JobLinkDate > startDate.Value);

            if (endDate.HasValue) {
                var endOfDay = new DateTime(endDate.Value.Year, endDate.Value.Month, endDate.Value.Day).AddDays(1);
                query = query.Where(j => j.JobLinkDate < endOfDay);
            }

            return query;
        }
    }
}
