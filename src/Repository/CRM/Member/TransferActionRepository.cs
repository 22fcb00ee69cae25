using EasyLinkBusiness.CRMData;
using System.Linq;
using UOWPatternLib;


namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class TransferActionRepository : RepositoryMS<TransferAction>
    {
        public TransferActionRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public TransferAction getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<TransferAction> GetQueryByID(int id)
        {
            return Context<EasyBuildClientEntities>().TransferAction.Where(_ti => _ti.ID == id).Select(_ti => _ti);
        }




    }
}
