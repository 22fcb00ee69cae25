namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Collections.Generic;
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;

    public class JobPartsListRepository : RepositoryMS<DALDEFENJobPartsList>
    {
        public JobPartsListRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public DALDEFENJobPartsList GetByID(int id)
        {
            return Context<EasyLinkEntities>().DALDEFENJobPartsList
                .Where(_j => _j.ID == id).Select(_j => _j).FirstOrDefault();
        }

        public DALDEFENJobPartsList getEntityByID(int id)
        {
            return GetByID(id);
        }

        public List<DALDEFENJobPartsList> GetDALDEFENJobPartsListByJobID(int jobID)
        {
            return Context<EasyLinkEntities>().DALDEFENJobPartsList
               .Where(_d => _d.JobID == jobID).Select(_d => _d).ToList();
        }

        public DALDEFENJobPartsList GetDALDEFENJobPartsListByJobIDAndProductID(int jobID, int productID)
        {
            return Context<EasyLinkEntities>().DALDEFENJobPartsList
               .Where(_d => _d.JobID == jobID && _d.ClientProductID == productID).Select(_d => _d).FirstOrDefault();
        }
    }

}
