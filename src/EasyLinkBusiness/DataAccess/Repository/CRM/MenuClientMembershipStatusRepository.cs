using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MenuClientMembershipStatusRepository : RepositoryMS<MenuClientMembershipStatus>
    {
        public MenuClientMembershipStatusRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public MenuClientMembershipStatus getEntityByID(Int32 id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuClientMembershipStatus> GetQueryByID(Int32 id)
        {
            return Context<EasyBuildClientEntities>().MenuClientMembershipStatus.Where(m => m.ID == id).Select(_m => _m);
        }

        public List<EasyLinkListItem> GetStatusessForDDLByClient(int clientCompanyID)
        {
            return Context<EasyBuildClientEntities>().MenuClientMembershipStatus.Where(w => w.Status && w.ClientCompanyID == clientCompanyID).Select(_m => new EasyLinkListItem() { Value = _m.ID.ToString(), Text = _m.ClientStatus }).ToList();
        }
        protected internal IQueryable<MenuClientMembershipStatus> GetQueryByClientCompanyID(int clientCompanyID)
        {
            return Context<EasyBuildClientEntities>().MenuClientMembershipStatus.Where(w => w.Status && w.ClientCompanyID == clientCompanyID).OrderBy(s => s.ListOrder).Select(_m => _m);
        }
        protected internal IQueryable<MenuClientMembershipStatus> GetQuery()
        {
            return Context<EasyBuildClientEntities>().MenuClientMembershipStatus.Select(_m => _m);
        }
    }
}
