using System;

namespace EasyLinkBusiness.EntityServices.Config
{
    public class SystemHealthES : UOWPatternLib.EntityServiceMC<EasyLinkBusiness.Models.EHASystemHealth>
    {
        public SystemHealthES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EasyLinkBusiness.Models.EHASystemHealth UpdateSuccess(int systemID, EasyLinkBusiness.Models.EHASystemHealth system)
        {
            if (system == null)
                system = this.GetByID(systemID);

            if (system == null)
                throw new NullReferenceException("Could not find system health system for ID : " + systemID);

            if (Context<EasyLinkBusiness.Models.EasyLinkEntities>().Entry(system).State == System.Data.Entity.EntityState.Detached)
                Context<EasyLinkBusiness.Models.EasyLinkEntities>().EHASystemHealth.Attach(system);

            system.StatusID = 1;
            system.CheckedTimestamp = DateTime.Now;
            system.OutageDesc = null;

            return system;
        }

        public EasyLinkBusiness.Models.EHASystemHealth UpdateFailure(int systemID, EasyLinkBusiness.Models.EHASystemHealth system, string failureDesc)
        {
            if (system == null)
                system = this.GetByID(systemID);

            if (system == null)
                throw new NullReferenceException("Could not find system health system for ID : " + systemID);

            system.OutageDesc = null;

            if (Context<EasyLinkBusiness.Models.EasyLinkEntities>().Entry(system).State == System.Data.Entity.EntityState.Detached)
                Context<EasyLinkBusiness.Models.EasyLinkEntities>().EHASystemHealth.Attach(system);

            if (failureDesc != null)
                if (failureDesc.Length > 200)
                    failureDesc = failureDesc.Substring(0, 200);

            system.StatusID = 2;
            system.CheckedTimestamp = DateTime.Now;
            system.OutageDesc = failureDesc;

            return system;
        }

        public EasyLinkBusiness.Models.EHASystemHealth UpdateAdvisory(EasyLinkGlobals.Enums.SystemHealthStatus statusID, string description, string outageDesc)
        {
            var system = this.GetByID(7);

            if (system == null)
                throw new NullReferenceException("Could not find Advisory health system");

            if (String.IsNullOrWhiteSpace(description))
                description = null;
            else
                if (description.Length > 200)
                    description = description.Substring(0, 200);

            if (String.IsNullOrWhiteSpace(outageDesc))
                outageDesc = null;
            else
                if (outageDesc.Length > 200)
                    outageDesc = outageDesc.Substring(0, 200);

            system.StatusID = (int)statusID;
            system.OutageDesc = outageDesc;
            system.Description = description;
            system.CheckedTimestamp = DateTime.Now;

            return system;
        }

        private EasyLinkBusiness.Models.EHASystemHealth GetByID(int systemID)
        {
            EasyLinkBusiness.DataAccess.Repository.Config.SystemHealthRepository systemHealthRepository = new EasyLinkBusiness.DataAccess.Repository.Config.SystemHealthRepository(unitOfWork);
            return systemHealthRepository.getEntityByID(systemID);
        }
    }
}
