using EasyLinkBusiness.Models;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class JobRecommendationRepository : RepositoryMS<MenuEHARecommendation>
    {
        public JobRecommendationRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public MenuEHARecommendation GetByID(int id)
        {
            var output = Context<EasyLinkEntities>().MenuEHARecommendation.Where(_nt => _nt.ID == id).FirstOrDefault();
            return output;
        }
        public MenuEHARecommendation getEntityByID(int id)
        {
            return GetByID(id);
        }
        public IQueryable<MenuEHARecommendation> GetQueryByID(int id)
        {
            var output = Context<EasyLinkEntities>().MenuEHARecommendation.Where(_nt => _nt.ID == id);
            return output;
        }
        public List<MenuEHARecommendation> GetMenuEHARecommendationsByJobAndCompletionCode(int companyID, int clientCompanyID, string completionCode, int jobTypeID)
        {
            var output =
                from _d in Context<EasyLinkEntities>().MenuEHARecommendation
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
