using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.Models;
using System;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.CRMData;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public class TransferItemDS
    {
        private int? mUserID;
        private int? mSessionID;

        public TransferItemDS(int? userID, int? sessionID)
        {
            this.mUserID = userID;
            this.mSessionID = sessionID;
        }

        public TransferItems SaveTransferItem(byte[] binaryContent, String textualContent, TransferType type, String fileName, int clientCompanyID, int applicationID, System.Collections.Generic.List<int> memberIDList)
        {
            int? reportFilesID = null;

            using (var mc = new UnitOfWorkMC())
            {

                //save if document exists
                if (binaryContent != null)
                {
                    EHAReportFile savedFile = null;
                    var reportFileES = new ReportFilesES(mc);
                    savedFile = reportFileES.Add(binaryContent, mUserID.Value);
                    mc.SaveAllChanges();
                    if (savedFile != null)
                        reportFilesID = savedFile.ID;
                }

                //save message
                var transferItemES = new TransferItemES(mc);
                TransferItems transfer = transferItemES.Add(clientCompanyID, fileName, (int)type, mUserID.Value, applicationID, reportFilesID, textualContent, DateTime.Now);

                //save message recipients
                if (memberIDList != null)
                    memberIDList = memberIDList.Distinct().ToList();
                if (transfer != null)
                {
                    transferItemES.AddMemberTransfers(transfer.ID, memberIDList, mUserID.Value);
                    mc.SaveAllChanges();
                }

                return transfer;
            }
        }

        public TransferAction CreateTransferAction(TransferType transferType, String message, int clientCompanyID, bool isSticky = false)
        {
            using (var mc = new UnitOfWorkMC())
            {
                var transferActionES = new TransferActionES(mc);
                TransferAction transfer = transferActionES.Add(
                    (int)transferType,
                    clientCompanyID,
                    message,
                    isSticky,
                    false,
                    false,
                    1, //ExpiresInDays = 1
                    this.mUserID.Value,
                    System.DateTime.Now);
                mc.SaveAllChanges();
                return transfer;
            }
        }

        public TransferItems SetTransferUnsuccessful(TransferItems transfer, int transferID)
        {
            using (var mc = new UnitOfWorkMC())
            {
                var transferItemES = new TransferItemES(mc);
                TransferItems editedTransfer = transferItemES.UpdateStatus(transfer, transferID, false);
                mc.SaveAllChanges();
                return editedTransfer;
            }
        }

        public TransferItems SetTransferSuccessful(TransferItems transfer, int transferID)
        {
            using (var mc = new UnitOfWorkMC())
            {
                var transferItemES = new TransferItemES(mc);
                TransferItems editedTransfer = transferItemES.UpdateStatus(transfer, transferID, true);
                mc.SaveAllChanges();
                return editedTransfer;
            }
        }
    }
}
