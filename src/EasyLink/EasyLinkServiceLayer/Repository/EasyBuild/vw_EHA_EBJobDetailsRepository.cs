#region Using Directives
using System.Linq;
using System.Linq.Expressions;

using UOWPatternLib;

using EasyLinkBusiness.Models;
#endregion

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class vw_EHA_EBJobDetailsRepository : RepositoryMS<vw_DALDEFEN_EBJobDetails>
    {
        #region Constructors
        public vw_EHA_EBJobDetailsRepository(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }
        #endregion

        #region Repository Methods
        public vw_DALDEFEN_EBJobDetails getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<vw_DALDEFEN_EBJobDetails> GetQueryByID(int id)
        {
            return GetQuery().Where(_jd => _jd.ID == id);
        }
        #endregion

        #region Internal Members
        #pragma warning disable 1591   // Missing XML doc comment
        protected internal IQueryable<vw_DALDEFEN_EBJobDetails> GetQuery()
        {
            return (from _jd in Context<EasyLinkEntities>().vw_DALDEFEN_EBJobDetails
                    select _jd);
        }
        #endregion
    }
}
