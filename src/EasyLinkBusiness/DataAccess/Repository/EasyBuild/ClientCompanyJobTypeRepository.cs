using EasyLinkBusiness.Models;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class ClientCompanyJobTypeRepository : RepositoryMS<ClientCompanyJobType>
    {
        public ClientCompanyJobTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region Get Methods

        public ClientCompanyJobType getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<ClientCompanyJobType> GetQueryByID(int id)
        {
            return this.GetQuery().Where(_ccjt => _ccjt.ID == id);
        }

        protected internal IQueryable<ClientCompanyJobType> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().ClientCompanyJobType.Select(_ccjt => _ccjt);
        }

        #endregion
        #region Attach and Deattach Methods
        #endregion
    }
}
