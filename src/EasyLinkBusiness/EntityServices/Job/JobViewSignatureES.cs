using System;
using UOWPatternLib;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.EntityServices.Job
{
    public partial class JobViewSignatureES : EntityServiceMC<EHAJobViewSignature>
    {
        public JobViewSignatureES(UnitOfWorkMC unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Creates the new job view signature.
        /// </summary>
        /// <returns></returns>
        public EHAJobViewSignature CreateNewJobViewSignature(int jobID,
            int signatureTypeID, byte[] signature, int userID)
        {
            EHAJobViewSignature js = new EHAJobViewSignature();

            js.JobViewID = jobID;
            js.SignatureTypeID = signatureTypeID;
            js.Signature = signature;
            js.InsertedByID = userID;
            js.InsertedDate = DateTime.Now;

            unitOfWork.context<EasyLinkEntities>().EHAJobViewSignature.Add(js);

            return js;
        }
    }
}
