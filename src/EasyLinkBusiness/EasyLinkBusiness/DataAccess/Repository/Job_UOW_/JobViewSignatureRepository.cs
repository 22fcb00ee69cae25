using System.Collections.Generic;
using System.Linq;

using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class JobViewSignatureRepository : RepositoryMS<EHAJobViewSignature>
    {
        public JobViewSignatureRepository(UnitOfWorkMC unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAJobViewSignature GetByID(int id)
        {
            return (from _j in Context<EasyLinkEntities>().EHAJobViewSignature
                    where _j.ID == id
                    select _j).FirstOrDefault();
        }

        public EHAJobViewSignature getEntityByID(int id)
        {
            return (GetByID(id));
        }

        public List<EHAJobViewSignature> GetJobViewSignatureByJobID(int jobID)
        {
            return (from _d in Context<EasyLinkEntities>().EHAJobViewSignature
                    where _d.JobViewID == jobID || false
                    select _d).ToList();
        }

        public List<EHAJobViewSignature> GetJobViewSignatureByJobIDAndType(int jobID, Enums.EHAJobViewSignatureType SignatureType)
        {
            return (from _d in Context<EasyLinkEntities>().EHAJobViewSignature
                    where _d.JobViewID == jobID && _d.SignatureTypeID == (int)SignatureType || false
                    select _d).ToList();
        }

    }
}
