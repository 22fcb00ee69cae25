using EasyLinkBusiness.DataAccess;

namespace EasyLinkBusiness
{
    /// <summary>
    /// The business services reached through one unit of work
    /// </summary>
    public class EasyLinkBusinessServices
    {
        private readonly UnitOfWorkMC mUnitOfWork;

        public EasyLinkBusinessServices(UnitOfWorkMC unitOfWork)
        {
            mUnitOfWork = unitOfWork;
        }
    }
}
