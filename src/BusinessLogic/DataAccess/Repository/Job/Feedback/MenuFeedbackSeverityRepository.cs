using EasyLinkBusiness.Models;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job.Feedback
{
    public class MenuFeedbackSeverityRepository : RepositoryMS<MenuEHAJobFeedbackSeverity>
    {
        public MenuFeedbackSeverityRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region queries
        #region IAddress Interface
        public override MenuEHAJobFeedbackSeverity getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAJobFeedbackSeverity> GetQueryByID(int id)
        {
            var query = GetQuery().Where(s => s.ID == id);
            return query;
        }
        #endregion

        //headers
        protected internal IQueryable<MenuEHAJobFeedbackSeverity> GetQuery()
        {
            return ((from _s in Context<EasyLinkEntities>().MenuEHAJobFeedbackSeverity
                     select _s));
        }

        //child methods
        protected internal IQueryable<MenuEHAJobFeedbackSeverity> GetQueryByActive()
        {
            return (GetQuery().Where(s => s.Status));
        }
        #endregion        
    }
}
