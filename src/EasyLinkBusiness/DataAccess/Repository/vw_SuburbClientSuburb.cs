using EasyLinkBusiness.CRMData;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EhaProduct
{
    #region vw_SuburbClientSuburbRepo

    public class vw_SuburbClientSuburbRepo : UOWPatternLib.RepositoryMS<vw_SuburbClientSuburb>
    {
        #region constructor
        public vw_SuburbClientSuburbRepo(MultiContextUnitOfWork uow)
        {
            unitOfWork = uow;
        }
        #endregion

        #region repository base methods

        public override vw_SuburbClientSuburb getEntityByID(int id)
        { 
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<vw_SuburbClientSuburb> GetQueryByID(int id)
        { 
            return GetQuery().Where(c => c.ID == id);
        }
        #endregion


        protected internal IQueryable<vw_SuburbClientSuburb> GetQuery()
        { 
           return Context<EasyBuildClientEntities>().vw_SuburbClientSuburb.Select(_c => _c); 
        }

        protected internal IQueryable<vw_SuburbClientSuburb> GetQueryByClientID(int clientCompanyID)
        {
            return GetQuery().Where(c => c.ClientCompanyID == clientCompanyID);
        }
    }
    #endregion
}
