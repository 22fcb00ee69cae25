using UOWPatternLib;

using System.Linq;

using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuEHACommunicationTaskHandlerRepository
        :RepositoryMS<MenuEHACommunicationTaskHandler>
    {
        #region Construtor 
        public MenuEHACommunicationTaskHandlerRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion Construtor 

        #region Data Access Methods 
        public override MenuEHACommunicationTaskHandler getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }
        public override IQueryable<MenuEHACommunicationTaskHandler> GetQueryByID(int id)
        {
            return GetQuery()
                .Where(h => h.ID == id);
        }

        #endregion Data Access Methods

        #region Helper Methods 
        protected internal IQueryable<MenuEHACommunicationTaskHandler> GetQuery()
        {
            return from _h in Context<EasyLinkEntities>().MenuEHACommunicationTaskHandler select _h;
        }
        #endregion Helper Methods 
    }
}
