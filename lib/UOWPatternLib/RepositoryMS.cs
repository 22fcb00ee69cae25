using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace UOWPatternLib
{
    /// <summary>
    /// Repository of one entity type, reading through the contexts of its unit of work
    /// </summary>
    public class RepositoryMS<T> where T : class
    {
        public MultiContextUnitOfWork unitOfWork;

        public C Context<C>() where C : DbContext
        {
            return unitOfWork.context<C>();
        }

        public virtual IQueryable<T> GetQuery()
        {
            return unitOfWork.contextFor<T>().Set<T>();
        }

        public virtual IQueryable<T> GetQueryByID(int id)
        {
            ParameterExpression e = Expression.Parameter(typeof(T), "e");
            Expression<System.Func<T, bool>> byID = Expression.Lambda<System.Func<T, bool>>(
                Expression.Equal(Expression.Property(e, "ID"), Expression.Constant(id)), e);
            return GetQuery().Where(byID);
        }

        public virtual T getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }
    }
}
