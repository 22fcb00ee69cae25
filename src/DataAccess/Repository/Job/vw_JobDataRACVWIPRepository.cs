namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using EasyLinkBusiness.Models;
    using System.Collections.Generic;
    using System.Linq;
    using UOWPatternLib;
    
    /// <summary>
    /// This class handles accessing the Model records for vw_JobDataRACVWIP in tblProdDALDEFENProduction.vw_EHAJobDataRACVWIP
    /// </summary>
    public class vw_JobDataRACVWIPRepository : RepositoryMS<vw_EHAJobDataRACVWIP>
    {
        public vw_JobDataRACVWIPRepository(MultiContextUnitOfWork unitOfWork)
            : base()
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Overrides base method to provide filter for primary key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override vw_EHAJobDataRACVWIP getEntityByID(int id)
        {
            var  item = GetQueryByID(id).FirstOrDefault();

            return item;

        }

        /// <summary>
        /// Overrides base method to provide filter for primary key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override IQueryable<vw_EHAJobDataRACVWIP> GetQueryByID(int id)
        {
            return GetQuery().Where(_j => _j.JobID == id);

        }

        /// <summary>
        /// Returns an IQueryable all the vw_EHAJobDataRACVWIP records
        /// </summary>
        /// <returns></returns>
        protected internal IQueryable<vw_EHAJobDataRACVWIP> GetQuery()
        {
            var query = from _j in Context<EasyLinkEntities>().vw_EHAJobDataRACVWIP
                        select _j;

            return query;
        }

        protected internal List<vw_EHAJobDataRACVWIP> GetJobList()
        {
            return this.GetQuery().ToList();
        }
    }
}
