using System;
using System.Linq;

using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class SMSCredentailsRepository : RepositoryMS<vw_EHASMSCredentials>
    {
        public SMSCredentailsRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }


        public override vw_EHASMSCredentials getEntityByID(int id)
        {
            throw new NotSupportedException("This view has a composite key. Get by ID is therefore not supported");
        }

        public override IQueryable<vw_EHASMSCredentials> GetQueryByID(int id)
        {
            throw new NotSupportedException("This view has a composite key. Get by ID is therefore not supported");
        }

        protected internal IQueryable<vw_EHASMSCredentials> GetQueryByCompanyID(int companyID)
        {
            return (from _s in Context<EasyLinkEntities>().vw_EHASMSCredentials
                    where _s.CompanyID == companyID
                    select _s);
        }

        protected internal IQueryable<vw_EHASMSCredentials> GetQueryByJobID(int jobID)
        {
            return (from _s in Context<EasyLinkEntities>().vw_EHASMSCredentials
                    where _s.JobID == jobID                    
                    select _s);
        }
    }
}
