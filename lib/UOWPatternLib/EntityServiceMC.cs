using System.Data.Entity;

namespace UOWPatternLib
{
    /// <summary>
    /// Entity service of one entity type, working through the contexts of its unit of work
    /// </summary>
    public class EntityServiceMC<T> where T : class
    {
        public MultiContextUnitOfWork unitOfWork;

        public C Context<C>() where C : DbContext
        {
            return unitOfWork.context<C>();
        }
    }
}
