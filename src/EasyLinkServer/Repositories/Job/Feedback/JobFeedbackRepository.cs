using EasyLinkBusiness.Models;
using System.Linq;
using System.Data.Entity;
using System.Data;
using EasyLinkBusiness.DataAccess.Repository;
using UOWPatternLib;


namespace EasyLinkBusiness.DataAccess.Repository.Job.Feedback
{

    public class JobFeedbackRepository : RepositoryMS<EHAJobFeedback>
    {

        #region Constructor

        public JobFeedbackRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #endregion

        #region Overloaded Methods

        public EHAJobFeedback getEntityByID(int id)
        {

            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAJobFeedback> GetQueryByID(int id)
        {

            return GetQuery().Where(f => f.ID == id);
        }


        #endregion

        #region Custom Methods

        protected internal IQueryable<EHAJobFeedback> GetQuery()
        {

            return from _f in Context<EasyLinkBusiness.Models.EasyLinkEntities>().EHAJobFeedback select _f;
        }

        protected internal IQueryable<EHAJobFeedback> GetQueryWhereNotPositiveNotResolved()
        {
            // Est Feedback will be a negative type or empty.
            return GetQuery().Where(f => f.StatusID != 5 && (f.TypeID.HasValue == false || f.TypeID != 1)) ;
        }


        #endregion


    }

}
