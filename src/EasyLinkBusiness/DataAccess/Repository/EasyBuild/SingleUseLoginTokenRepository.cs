using EasyLinkBusiness.Models;
using System;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class SingleUseLoginTokenRepository : RepositoryMS<SingleUseLoginTokens>
    {
        public SingleUseLoginTokenRepository(MultiContextUnitOfWork uow)
        {
            this.unitOfWork = uow;
        }

        #region Get Methods

        public override SingleUseLoginTokens getEntityByID(int id)
        {
            throw new NotSupportedException("Single Use Login Tokens to not have an integer ID");
        }

        public override IQueryable<SingleUseLoginTokens> GetQueryByID(int id)
        {
            throw new NotSupportedException("Single Use Login Tokens to not have an integer ID");
        }

        protected internal IQueryable<SingleUseLoginTokens> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().SingleUseLoginTokens.Select(_s => _s);
        }

        protected internal SingleUseLoginTokens GetByEmployeeIDAndExpiry(int employeeID, DateTime tokenExpiry)
        {
            return this.GetQuery()
                .Where(s => 
                    s.EmployeeID == employeeID
                    && s.DateAdded > tokenExpiry
                ).FirstOrDefault();
        }

        public IQueryable<SingleUseLoginTokens> GetQueryAsNoTracking()
        {
            return Context<EasyBuildCoreEntities>().SingleUseLoginTokens.AsNoTracking().Select(_s => _s);
        }

        #endregion
        #region Attach and Deattach Methods
        #endregion
    }
}
