namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using EasyLinkBusiness.Models;
    using System;
    using System.Linq;
    using UOWPatternLib;

    /// <summary>
    /// This class handles accessing the Model records for vw_EHAHomeScheduledExport in tblProdDALDEFENProduction.vw_EHAHomeScheduledExport
    /// </summary>
    public class vw_HomeScheduledExportRepository : RepositoryMS<vw_EHAHomeScheduledExport>
    {
        public vw_HomeScheduledExportRepository(MultiContextUnitOfWork unitOfWork)
            : base()
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Overrides base method to provide filter for primary key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override vw_EHAHomeScheduledExport getEntityByID(int id)
        {
            var  item = GetQueryByID(id).FirstOrDefault();

            return item;

        }

        /// <summary>
        /// Overrides base method to provide filter for primary key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override IQueryable<vw_EHAHomeScheduledExport> GetQueryByID(int id)
        {
            return GetQuery().Where(_j => _j.ID == id);

        }

        /// <summary>
        /// Returns an IQueryable all the vw_EHAHomeScheduledExport records
        /// </summary>
        /// <returns></returns>
        protected internal IQueryable<vw_EHAHomeScheduledExport> GetQuery()
        {
            var query = from _j in Context<EasyLinkEntities>().vw_EHAHomeScheduledExport
                        select _j;

            return query;
        }

        /// <summary>
        /// Returns an IQueryable of vw_EHAHomeScheduledExport records, filtered by the provided clientCompanyID
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        protected internal IQueryable<vw_EHAHomeScheduledExport> GetQueryByClientCompanyID(int clientCompanyID)
        {
            return GetQuery().Where(_j => _j.ClientCompanyID.HasValue && _j.ClientCompanyID.Value == clientCompanyID);
        }

        /// <summary>
        /// Returns an IQueryable of vw_EHAHomeScheduledExport records, filtered by the provided clientCompanyID and only including records that are Active OR have a FinalisedTimestamp that is greater than the provided value
        /// </summary>
        /// <returns></returns>
        protected internal IQueryable<vw_EHAHomeScheduledExport> GetQueryByActiveFinalisedAndClient(int clientCompanyID, DateTime finalisedThreshold)
        {

            return GetQueryByClientCompanyID(clientCompanyID).Where(_j => _j.FinalisedTimestamp == null || _j.FinalisedTimestamp > finalisedThreshold);
        }
    }
}
