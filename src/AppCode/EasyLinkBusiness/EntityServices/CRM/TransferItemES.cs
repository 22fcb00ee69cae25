using EasyLinkBusiness.CRMData;
using System;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using System.Collections.Generic;
using System.Data.Entity;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class TransferItemES : EntityServiceMC<TransferItems>
    {
        public TransferItemES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public TransferItems GetByID(int ID)
        {
            var repo = new TransferItemRepository(unitOfWork);
            var v = repo.getEntityByID(ID);
            if(v == null)
                throw new EasyLinkException("Transfer Item not found for ID : " + ID);
            return v;
        }

        protected internal TransferItems Add(int clientCompanyID, string fileName, int type, int userID, 
                                             int applicationID, int? binaryItemID, string textualContext, DateTime insertedDate)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                throw new NullReferenceException("Missing filename. Cannot save file.");
            if (fileName.Length > 50)
                throw new EasyLinkException(string.Format("Filename {0} is too long to be saved.", fileName));
            var newObj = new TransferItems();

            newObj.ClientCompanyID = clientCompanyID;
            newObj.FileName = fileName;
            newObj.TransferContent = textualContext == null ? string.Empty : textualContext;
            newObj.Iteration = 1;
            newObj.Successful = true;
            newObj.TypeID = type;
            newObj.InsertedByID = userID;
            newObj.InsertedDate = insertedDate;
            newObj.ApplicationID = applicationID;
            newObj.BinaryItemID = binaryItemID == null ? (int?)null : binaryItemID;

            Context<EasyBuildClientEntities>().TransferItems.Add(newObj);
            return newObj;
        }

        protected internal void AddMemberTransfers(int transferItemID, List<int> memberIDList, int userID)
        {
            if(memberIDList != null)
            {
                foreach(var memberID in memberIDList)
                {
                    var newMemberTransfer = new MemberTransfer();
                    newMemberTransfer.MemberID = memberID;
                    newMemberTransfer.TransferItemID = transferItemID;
                    newMemberTransfer.InsertedByID = userID;
                    newMemberTransfer.InsertedDate = DateTime.Now;

                    Context<EasyBuildClientEntities>().MemberTransfer.Add(newMemberTransfer);
                }
            }
        }

        protected internal TransferItems UpdateStatus(TransferItems transfer, int transferItemID, bool newStatus)
        {
            if (transfer == null)
                transfer = GetByID(transferItemID);
            if (transfer == null)
                throw new NullReferenceException("Electronic Transfer not found for ID: " + transferItemID);
            if (unitOfWork.context<EasyBuildClientEntities>().Entry(transfer).State == EntityState.Detached)
                unitOfWork.context<EasyBuildClientEntities>().TransferItems.Attach(transfer);
            transfer.Successful = newStatus;
            return transfer;
        }
    }
}
