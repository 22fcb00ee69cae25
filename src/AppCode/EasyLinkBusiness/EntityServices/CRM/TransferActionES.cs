using EasyLinkBusiness.CRMData;
using System;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class TransferActionES : EntityServiceMC<TransferAction>
    {
        public TransferActionES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public TransferAction GetByID(int ID)
        {
            var repo = new TransferActionRepository(unitOfWork);
            var v = repo.getEntityByID(ID);
            if(v == null)
                throw new EasyLinkException("Transfer Action not found for ID : " + ID);
            return v;
        }

        public TransferAction Add(int transferTypeID, int clientCompanyID,
                                  string actionDescription, bool isSticky, bool resolved,
                                  bool isDeleted, int applicationID, int insertedByID, DateTime insertedDate)
        {
            var newAction = new TransferAction();

            newAction.TransferTypeID = transferTypeID;
            newAction.ClientCompanyID = clientCompanyID;
            newAction.ActionDescription = actionDescription;
            newAction.IsSticky = isSticky;
            newAction.Resolved = resolved;
            newAction.IsDeleted = isDeleted;
            newAction.ApplicationID = applicationID;
            newAction.InsertedByID = insertedByID;
            newAction.InsertedDate = insertedDate;

            Context<EasyBuildClientEntities>().TransferAction.Add(newAction);
            return newAction;
        }
    }
}
