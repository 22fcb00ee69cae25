using UOWPatternLib;
using System.Linq;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuJobTrackingTypeRepository
        : RepositoryMS<MenuEHAJobTrackingType>
    {
        #region Construtor
        public MenuJobTrackingTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion Construtor

        #region Data Access Methods
        public override MenuEHAJobTrackingType getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }
        public override IQueryable<MenuEHAJobTrackingType> GetQueryByID(int id)
        {
            return GetQuery()
                .Where(t => t.ID == id);
        }
        #endregion Data Access Methods

        #region Helper Methods
        protected internal IQueryable<MenuEHAJobTrackingType> GetQuery()
        {
            return from _t in Context<EasyLinkEntities>().MenuEHAJobTrackingType select _t;
        }
        #endregion Helper Methods
    }
}
