using EasyLinkBusiness.Models;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job.Feedback
{
    public class MenuFeedbackTypeRepository : RepositoryMS<MenuEHAJobFeedbackType>
    {
        public MenuFeedbackTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region queries
        #region IAddress Interface
        public override MenuEHAJobFeedbackType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAJobFeedbackType> GetQueryByID(int id)
        {
            var query = GetQuery().Where(t => t.ID == id);
            return query;
        }
        #endregion

        //headers
        protected internal IQueryable<MenuEHAJobFeedbackType> GetQuery()
        {
            return ((from _t in Context<EasyLinkEntities>().MenuEHAJobFeedbackType
                     select _t));
        }
        #endregion

        #region child level request
        protected internal IQueryable<MenuEHAJobFeedbackType> GetQueryByActive()
        {
            return (GetQuery().Where(t => t.Status));
        }
        #endregion
    }
}
