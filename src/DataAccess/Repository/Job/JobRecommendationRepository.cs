using EasyLinkBusiness.Models;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class JobRecommendationRepository : RepositoryMS<MenuDALDEFENRecommendation>
    {
        public JobRecommendationRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public MenuDALDEFENRecommendation GetByID(int id)
        {
            var output = Context<EasyLinkEntities>().MenuDALDEFENRecommendation.Where(_nt => _nt.ID == id).FirstOrDefault();
            return output;
        }
        public MenuDALDEFENRecommendation getEntityByID(int id)
        {
            return GetByID(id);
        }
        public IQueryable<MenuDALDEFENRecommendation> GetQueryByID(int id)
        {
            var output = Context<EasyLinkEntities>().MenuDALDEFENRecommendation.Where(_nt => _nt.ID == id);
            return output;
        }
        public List<MenuDALDEFENRecommendation> GetMenuEHARecommendationsByJobAndCompletionCode(int companyID, int clientCompanyID, string completionCode, int jobTypeID)
        {
            var output =
                from _d in Context<EasyLinkEntities>().MenuDALDEFENRecommendation
                where (_d.CompanyID == companyID &&
                       _d.ClientCompanyID == clientCompanyID &&
                       (
                            _d.JC_Code == completionCode ||
                            _d.JC_Code == null ||
                            _d.JC_Code == ""
                       )
                       && _d.JobTypeID == jobTypeID
                       && (_d.Status == true)
                       ) || false
                select _d;

            return output.ToList();
        }
    }
}
