using UOWPatternLib;

using System.Linq;

using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuMenuHeaderRepository
        :RepositoryMS<MenuEHAMenuHeader>
    {
        #region Construtor 
        public MenuMenuHeaderRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion Construtor 

        #region Data Access Methods 
        public override MenuEHAMenuHeader getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }
        public override IQueryable<MenuEHAMenuHeader> GetQueryByID(int id)
        {
            return GetQuery()
                .Where(mh => mh.ID == id);
        }

        #endregion Data Access Methods

        #region Helper Methods 
        protected internal IQueryable<MenuEHAMenuHeader> GetQuery()
        {
            return from _mh in Context<EasyLinkEntities>().MenuEHAMenuHeader select _mh;
        }
        #endregion Helper Methods 

    }
}
