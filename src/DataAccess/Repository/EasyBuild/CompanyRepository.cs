using EasyLinkBusiness.Models;
using System.Linq;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class CompanyRepository : UOWPatternLib.RepositoryMS<Company>
    {
        public CompanyRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public override Company getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<Company> GetQueryByID(int id)
        {
            return GetQuery().Where(c => c.ID == id);
        }

        protected internal IQueryable<Company> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().Company.Select(_c => _c);
        }

        public CompanyLogos GetCompanyLogoByCompanyID(int id)
        {
            var srch = Context<EasyBuildCoreEntities>().CompanyLogos;
            
            return srch.Where(_cl => _cl.CompanyID == id).Select(_cl => _cl).FirstOrDefault();
        }

		/// <summary>
		/// Get company ID based on clients.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public int GetCompanyIDByClientCompanyID(int id)
		{
			int? coid = Context<EasyLinkEntities>().EHAClientCompanyWorkTypeMap.Where(_CM => (_CM.EmergencyClientID == id || _CM.ScheduledClientID == id)).Select(_CM => _CM.CompanyID).FirstOrDefault();

            if (!coid.HasValue)
                coid = 29;

            return coid.Value;
        }//End Function


	}//End Class

}//End Namespace
