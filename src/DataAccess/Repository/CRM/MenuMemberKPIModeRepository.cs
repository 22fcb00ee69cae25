using System.Linq;
using System.Data.Entity;
using UOWPatternLib;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
	public class MenuMemberKPIModeRepository : RepositoryMS<MenuMemberKPIMode>
    {
		#region Constructor

		public MenuMemberKPIModeRepository(UnitOfWorkMC unitOfWork) { this.unitOfWork = unitOfWork; }

		#endregion


		#region GetEntity

		public MenuMemberKPIMode getEntityByID(int id)
        {
            return unitOfWork.context<EasyBuildClientEntities>().MenuMemberKPIMode
                .Where(_mm => _mm.ID == id)
                .Select(_mm => _mm)
				.FirstOrDefault();
        }


		public override IQueryable<MenuMemberKPIMode> GetQueryByID(int id)
		{
			return this.GetQuery().Where(m => m.ID == id);
		}

		protected internal IQueryable<MenuMemberKPIMode> GetQuery()
		{
			return Context<EasyBuildClientEntities>().MenuMemberKPIMode.Select(_m => _m);
		}

		#endregion
	}
}
