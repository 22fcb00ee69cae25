namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using EasyLinkBusiness.Models;
    using System.Collections.Generic;
    using System.Linq;
    using UOWPatternLib;
    
    /// <summary>
    /// This class handles accessing the Model records for vw_JobDataRACVWIP in tblProdDALDEFENProduction.vw_DALDEFENJobDataRACVWIP
    /// </summary>
    public class vw_JobDataRACVWIPRepository : RepositoryMS<vw_DALDEFENJobDataRACVWIP>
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
        public override vw_DALDEFENJobDataRACVWIP getEntityByID(int id)
        {
            var  item = GetQueryByID(id).FirstOrDefault();

            return item;

        }

        /// <summary>
        /// Overrides base method to provide filter for primary key
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override IQueryable<vw_DALDEFENJobDataRACVWIP> GetQueryByID(int id)
        {
            return GetQuery().Where(_j => _j.JobID == id);

        }

        /// <summary>
        /// Returns an IQueryable all the vw_DALDEFENJobDataRACVWIP records
        /// </summary>
        /// <returns></returns>
        protected internal IQueryable<vw_DALDEFENJobDataRACVWIP> GetQuery()
        {
            var query = from _j in Context<EasyLinkEntities>().vw_DALDEFENJobDataRACVWIP
                        select _j;

            return query;
        }

        protected internal List<vw_DALDEFENJobDataRACVWIP> GetJobList()
        {
            return this.GetQuery().ToList();
        }
    }
}
