using EasyLinkBusiness.Models;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using static EasyLinkGlobals.Enums;
using System.Data.Entity;


namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class JobTechnicianSignatureRepository : RepositoryMS<EHAJobTechnicianSignature>
    {

        public JobTechnicianSignatureRepository(UnitOfWorkMC unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public EHAJobTechnicianSignature GetByID(int id)
        {
            var output = Context<EasyLinkEntities>().EHAJobTechnicianSignature.Where(_j => _j.ID == id).Select(_j => _j).FirstOrDefault();
            return output;
        }
        public EHAJobTechnicianSignature getEntityByID(int id)
        {
            return GetByID(id);
        }
        public List<EHAJobTechnicianSignature> GetJobTechnicianSignatureByJobID(int jobID)
        {
            var list = Context<EasyLinkEntities>().EHAJobTechnicianSignature.Where(_d => _d.JobID == jobID).Select(_d => _d);
            return list.ToList();
        }
        
    }
}
