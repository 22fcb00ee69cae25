namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Collections.Generic;
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobPartsListRepository : RepositoryMS<EHAJobPartsList>
    {
        public JobPartsListRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAJobPartsList GetByID(int id)
        {
            return Context<EasyLinkEntities>().EHAJobPartsList
                .Where(_j => _j.ID == id).Select(_j => _j).FirstOrDefault();
        }

        public EHAJobPartsList getEntityByID(int id)
        {
            return GetByID(id);
        }

        public List<EHAJobPartsList> GetEHAJobPartsListByJobID(int jobID)
        {
            return Context<EasyLinkEntities>().EHAJobPartsList
               .Where(_d => _d.JobID == jobID).Select(_d => _d).ToList();
        }

        public EHAJobPartsList GetEHAJobPartsListByJobIDAndProductID(int jobID, int productID)
        {
            return Context<EasyLinkEntities>().EHAJobPartsList
               .Where(_d => _d.JobID == jobID && _d.ClientProductID == productID).Select(_d => _d).FirstOrDefault();
        }
    }

}
