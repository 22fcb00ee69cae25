namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using EasyLinkBusiness.Models;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using UOWPatternLib;

    /// <summary>
    /// This class handles accessing the Model records for vw_EHAJobExport in tblProdDALDEFENProduction.vw_EHAJobExport
    /// </summary>
    public class vw_JobExportRepository : RepositoryMS<vw_EHAJobExport>
    {
        public vw_JobExportRepository(MultiContextUnitOfWork unitOfWork)
            : base()
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Overrides base method to provide filter for primary key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override vw_EHAJobExport getEntityByID(int id)
        {
            var  item = GetQueryByID(id).FirstOrDefault();

            return item;

        }

        /// <summary>
        /// Overrides base method to provide filter for primary key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override IQueryable<vw_EHAJobExport> GetQueryByID(int id)
        {
            return GetQuery().Where(_j => _j.ID == id);

        }

        /// <summary>
        /// Returns an IQueryable of all the records in <c>vw_EHAJobExport</c>
        /// </summary>
        /// <returns></returns>
        protected internal IQueryable<vw_EHAJobExport> GetQuery()
        {
            var query = from _j in Context<EasyLinkEntities>().vw_EHAJobExport
                        select _j;

            return query;
        }

        /// <summary>
        /// Override to all filtering by a collection of client IDs rather than just one
        /// </summary>
        /// <param name="clientCompanyIDs"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        protected internal IQueryable<vw_EHAJobExport> GetQueryForExport(List<int> clientCompanyIDs, DateTime? startDate, DateTime? endDate)
        {
            var workingQuery = GetQuery().AsNoTracking();

            if(clientCompanyIDs.Count > 0)
            {
                workingQuery = workingQuery.Where(_j => _j.ClientCompanyID.HasValue && clientCompanyIDs.Contains(_j.ClientCompanyID.Value));
            }

            if(startDate.HasValue)
            {
                workingQuery = workingQuery.Where(_j => _j.JRCVD_DateTime.HasValue && _j.JRCVD_DateTime.Value > startDate.Value);
            }

            if(endDate.HasValue)
            {
                 var endDateNew = new DateTime(endDate.Value.Year, endDate.Value.Month, endDate.Value.Day);
                 endDateNew = endDateNew.AddDays(1);
                 workingQuery = workingQuery.Where(_j => _j.JRCVD_DateTime.HasValue && _j.JRCVD_DateTime.Value < endDateNew);

            }
            return workingQuery;

        }

        /// <summary>
        /// Returns an IQueryable of all the records in <c>vw_EHAJobExport</c>, filtered by the provided DateTime <c>startDate</c>
        /// </summary>
        /// <param name="startDate"></param>
        /// <returns></returns>
        protected internal IQueryable<vw_EHAJobExport> GetQueryForExport(int? clientCompanyID, DateTime? startDate, DateTime? endDate)
        {
            var workingQuery = GetQuery().AsNoTracking();

            if (clientCompanyID.HasValue)
            {
                workingQuery = workingQuery.Where(_j => _j.ClientCompanyID.HasValue && _j.ClientCompanyID.Value == clientCompanyID.Value);
            }

            if(startDate.HasValue)
            {
                workingQuery = workingQuery.Where(_j => _j.JRCVD_DateTime.HasValue && _j.JRCVD_DateTime.Value > startDate.Value);
            }

            if(endDate.HasValue)
            {
                 var endDateNew = new DateTime(endDate.Value.Year, endDate.Value.Month, endDate.Value.Day);
                 endDateNew = endDateNew.AddDays(1);
                 workingQuery = workingQuery.Where(_j => _j.JRCVD_DateTime.HasValue && _j.JRCVD_DateTime.Value < endDateNew);

            }
            return workingQuery;

        }
    }
}
