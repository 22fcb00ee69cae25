using System.Linq;
using EasyLinkBusiness.CRMData;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class SessionRepository : RepositoryMS<CRMData.Session>
    {
        public SessionRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #region Query Object

        public override CRMData.Session getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<CRMData.Session> GetQueryByID(int id)
        {
            return GetQuery().Where(s => s.ID == id);
        }

        #endregion
        #region Query Methods

        protected internal IQueryable<CRMData.Session> GetQuery()
        {
            return Context<CRMData.EasyBuildClientEntities>().Session.Select(_s => _s);
        }

        #endregion
    }
}
