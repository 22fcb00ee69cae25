using EasyLinkBusiness.Models;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class MasterSuburbRepository : RepositoryMS<vw_DALDEFENMasterSuburb>
    {
        public const int NameFieldMaxLength = 30;

        public MasterSuburbRepository(MultiContextUnitOfWork unitOfWork) :
            base()
        {
            this.unitOfWork = unitOfWork;
        }

        public override vw_DALDEFENMasterSuburb getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<vw_DALDEFENMasterSuburb> GetQueryByID(int id)
        {
            IQueryable<vw_DALDEFENMasterSuburb> query = GetQuery(); //ignore the active status fo EHA tables.
            query = query.Where(sc => sc.SuburbID == id);
            return query;

        }



        protected internal IQueryable<vw_DALDEFENMasterSuburb> GetQuery()
        {
            return Context<EasyLinkEntities>().vw_DALDEFENMasterSuburb.Select(_sc => _sc);
        }
    }
}
