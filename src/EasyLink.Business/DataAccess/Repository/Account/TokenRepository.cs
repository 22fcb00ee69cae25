using EasyLinkBusiness.Models;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Account
{
    public class TokenRepository : RepositoryMS<EHAToken>
    {
        public TokenRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHAToken getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAToken> GetQueryByID(int id)
        {
            return GetQuery().Where(t => t.TokenID == id);
        }

        protected internal IQueryable<EHAToken> GetQuery()
        {
            return from t in Context<EasyLinkEntities>().EHAToken select t;
        }

        protected internal IQueryable<EHAToken> GetQueryByUserID(int userID)
        {
            return GetQuery().Where(t => t.UserID == userID);
        }
    }
}
