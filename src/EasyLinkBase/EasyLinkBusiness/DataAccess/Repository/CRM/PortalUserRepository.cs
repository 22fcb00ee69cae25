using System.Linq;
using UOWPatternLib;
using System.Linq.Expressions;
using EasyLinkBusiness.CRMData;


namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
	public class PortalUserRepository : RepositoryMS<vw_EHAUsers>
	{
		public PortalUserRepository(MultiContextUnitOfWork unitOfWork)
		{
			this.unitOfWork = unitOfWork;
		}

        public vw_EHAUsers getEntityByID(int id)
        {
            return (from _v in Context<EasyBuildClientEntities>().vw_EHAUsers
                    where _v.ID == id
                    select _v).FirstOrDefault();
        }

		public IQueryable<vw_EHAUsers> GetByID(int id)
		{
			return (from _v in Context<EasyBuildClientEntities>().vw_EHAUsers
					where _v.ID == id
					select _v);
		}
	}
}
