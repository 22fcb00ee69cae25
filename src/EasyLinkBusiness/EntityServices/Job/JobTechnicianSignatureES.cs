using System;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.EntityServices.Job
{
    public partial class JobTechnicianSignatureES : EntityServiceMC<EHAJobTechnicianSignature>
    {
        public JobTechnicianSignatureES(UnitOfWorkMC unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Creates the new job technician signature.
        /// </summary>
        /// <returns></returns>
        public EHAJobTechnicianSignature CreateNewJobTechnicianSignature(int jobID,
            string contractorLicenceNo, string contractorName, byte[] signature, int userID)
        {
            EHAJobTechnicianSignature js = new EHAJobTechnicianSignature();

            js.JobID = jobID;
            js.ContractorLicenceNumber = contractorLicenceNo;
            js.ContractorLicenceName = contractorName;
            js.TechnicianSignature = signature;
            js.InsertedByID = userID;
            js.InsertedDate = DateTime.Now;
            js.IsDeleted = false;

            unitOfWork.context<EasyLinkEntities>().EHAJobTechnicianSignature.Add(js);

            return js;
        }
    }
}
