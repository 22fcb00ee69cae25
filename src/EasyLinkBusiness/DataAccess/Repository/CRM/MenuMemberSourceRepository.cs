using System;
using System.Data;
using System.Linq;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MenuMemberSourceRepository : RepositoryMS<MenuMemberSource>
    {
        #region Constructors

        public MenuMemberSourceRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region Methods
        public MenuMemberSource getEntityByID(Int32 id)
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource
                .Where(_s => _s.Status && _s.ID == id)
                .Select(_s => _s)
                .FirstOrDefault();
        }

        public MenuMemberSource GetEntityByIDAll(Int32 id)
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource
                .Where(_s => _s.ID == id)
                .Select(_s => _s)
                .FirstOrDefault();
        }

        public IQueryable<MenuMemberSource> GetQueryByID(Int32 id)
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource
                .Where(_s => _s.ID == id)
                .Select(_s => _s);
        }

        public IQueryable<MenuMemberSource> GetUserAssignableSources(Int32 clientID)
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource
                .Where(_s => _s.ReportingVisible && _s.UserAssignable && _s.ClientCompanyID.HasValue && _s.ClientCompanyID.Value == clientID)
                .OrderByDescending(_s => _s.ListOrder)
                .Select(_s => _s);

        }

        public IQueryable<MenuMemberSource> GetUserVoucherableSources(Int32? clientID)
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource
                .Where(_s => _s.ReportingVisible && _s.VoucherAssignable == true && _s.Status && (_s.ClientCompanyID.Value == clientID || clientID.HasValue == false || !_s.ClientCompanyID.HasValue))
                .OrderByDescending(_s => _s.ListOrder)
                .Select(_s => _s);

        }

        public IQueryable<MenuMemberSource> GetUserAssignableSourcesByClientStatus(Int32? clientID, Boolean? statusID)
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource
                .Where(_s => _s.UserAssignable == true && (!clientID.HasValue || _s.ClientCompanyID == clientID.Value) && (!statusID.HasValue || _s.Status == statusID.Value))
                .Select(_s => _s);

        }

        public IQueryable<MenuMemberSource> GetSourceByNameClientID(String Name, Int32 clientID)
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource
                .Where(_s => _s.ClientCompanyID.HasValue && _s.ClientCompanyID.Value == clientID && Microsoft.VisualBasic.CompilerServices.Operators.CompareString(_s.Name, Name, false) == 0)
                .Select(_s => _s);

        }

        /// <summary>
        /// Gets Max ListOrder from repository
        /// </summary>
        /// <returns>int</returns>        
        public Int32 GetMaxListOrder()
        {
            return (this.Context<EasyBuildClientEntities>().MenuMemberSource.Where(_s => _s.ListOrder.HasValue).Max(_s => _s.ListOrder.Value));
        }
        #endregion

        #region Utility Functions
        protected internal IQueryable<MenuMemberSource> GetQuery()
        {
            return Context<EasyBuildClientEntities>().MenuMemberSource.Select(_s => _s);
        }
        #endregion
    }
}
