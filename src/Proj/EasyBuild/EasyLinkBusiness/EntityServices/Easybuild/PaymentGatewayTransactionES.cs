using System;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using static EasyLinkGlobals.Enums;
using EasyLinkExternalInterfaces;
using EasyLinkExternalInterfaces.BRARETRA;

namespace EasyLinkBusiness.EntityServices.EasyBuild
{
    public class PaymentGatewayTransactionES : UOWPatternLib.EntityServiceMC<PaymentGatewayTransaction>
    {
        public PaymentGatewayTransactionES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        protected internal PaymentGatewayTransaction AddNewDigitalOrder(int jobID, string transactionRef, string orderInfo, int amount, string merchant, int userID)
        {
            PaymentGatewayTransaction transaction = new PaymentGatewayTransaction();
            transaction.JobID = jobID;
            transaction.TransactionRefID = transactionRef;
            transaction.OrderInfo = orderInfo;
            transaction.Amount = amount;
            transaction.Action = "pay";
            transaction.Merchant = merchant;
            transaction.Version = "1";
            transaction.Validated = false;
            transaction.Successful = false;
            transaction.ApplicationID = 1;
            transaction.InsertedByID = userID;
            transaction.InsertedDate = DateTime.Now;
            unitOfWork.context<EasyBuildCoreEntities>().PaymentGatewayTransaction.Add(transaction);
            return transaction;
        }
        protected internal PaymentGatewayTransaction AddNewDigitalOrder(int jobID, string transactionRef, string orderInfo, int amount, string merchant, int userID, string receiptNo, DigitalReceiptCompletionState ResponseCode)
        {
            PaymentGatewayTransaction transaction = new PaymentGatewayTransaction();
            transaction.JobID = jobID;
            transaction.TransactionRefID = transactionRef;
            transaction.OrderInfo = orderInfo;
            transaction.Amount = amount;
            transaction.Action = "pay";
            transaction.Merchant = merchant;
            transaction.Version = "1";
            transaction.Validated = false;
            transaction.Successful = false;
            transaction.ApplicationID = 1;
            transaction.InsertedByID = userID;
            transaction.InsertedDate = DateTime.Now;

            transaction.ResponseCode = ((int)ResponseCode).ToString();
            transaction.Validated = true;
            transaction.Successful = true;
            transaction.Message = ResponseCode.ToString();
            if (!string.IsNullOrWhiteSpace(receiptNo))
                if (receiptNo.Length > 20)
                    receiptNo = receiptNo.Substring(0, 20);
            transaction.ReceiptNo = receiptNo;

            unitOfWork.context<EasyBuildCoreEntities>().PaymentGatewayTransaction.Add(transaction);
            return transaction;
        }


        /// <summary>
        /// Create new Transacion reference for a job by checking how many time a payment has been made for it already.
        /// </summary>
        /// <param name="jobID"></param>
        /// <returns></returns>
        protected internal string CreateTransactionRefID(int jobID, string jobNo, int userID)
        {
            PaymentGatewayTransactionRepository repo = new PaymentGatewayTransactionRepository(unitOfWork);
            int transactionCount = repo.GetTransactionCountByJobID(jobID);
            transactionCount++;
            return jobNo + "/" + userID.ToString() + "/" + transactionCount.ToString("D5");
        }

        /// <summary>
        /// Update last digital order, with code response and digital received number.
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="receiptNo"></param>
        /// <returns></returns>
        protected internal PaymentGatewayTransaction UpdateLasteGateDigitalOrderWithDigitalReceiptByJobID(int jobID, string receiptNo, DigitalReceiptCompletionState ResponseCode)
        {
            PaymentGatewayTransactionRepository repo = new PaymentGatewayTransactionRepository(unitOfWork);

            var returnValue = repo.GetQuery().Where(t => t.JobID == jobID && t.ApplicationID == 1 && t.ResponseCode == null).OrderByDescending(t => t.ID).FirstOrDefault();
            if (returnValue == null)
                return null;
            returnValue.ResponseCode = ((int)ResponseCode).ToString();
            returnValue.Validated = true;
            returnValue.Successful = true;
            returnValue.Message = ResponseCode.ToString();
            if (!string.IsNullOrWhiteSpace(receiptNo))
                if (receiptNo.Length > 20)
                    receiptNo = receiptNo.Substring(0, 20);
            returnValue.ReceiptNo = receiptNo;

            return returnValue;
        }

        #region BRARETRA Digital Receipting
        /// <summary>
        /// Update last digital order, with code response and digital received number.
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="receiptNo">receiptNo or digital receipt code from the payment gateway response</param>
        /// <param name="ResponseCode">the code retunred from the payment gateway response</param>
        /// <returns></returns>
        protected internal PaymentGatewayTransaction UpdateLastBRARETRADigitalOrderWithDigitalReceiptByJobID(int jobID, string receiptNo, BRARETRAPaymentGateway.SuccessCode ResponseCode)
        {
            PaymentGatewayTransactionRepository repo = new PaymentGatewayTransactionRepository(unitOfWork);

            var returnValue = repo.GetQuery().Where(t => t.JobID == jobID && t.ApplicationID == 1 && t.ResponseCode == null).OrderByDescending(t => t.ID).FirstOrDefault();
            if (returnValue == null)
                return null;
            returnValue.ResponseCode = ((int)ResponseCode).ToString();
            returnValue.Validated = true;
            returnValue.Successful = true;
            returnValue.Message = ResponseCode.ToString();
            if (!string.IsNullOrWhiteSpace(receiptNo))
                if (receiptNo.Length > 20)
                    receiptNo = receiptNo.Substring(0, 20);
            returnValue.ReceiptNo = receiptNo;

            return returnValue;
        }
        #endregion

        /// <summary>
        /// Update last digital order, with code response and digital received number.
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="receiptNo">receiptNo or digital receipt code from the payment gateway response</param>
        /// <param name="ResponseCode">the code retunred from the payment gateway response</param>
        /// <returns></returns>
        protected internal PaymentGatewayTransaction UpdateLastDigitalOrderFailedByJobID(int jobID, string receiptNo, PaymentGateway.SuccessCode ResponseCode)
        {
            PaymentGatewayTransactionRepository repo = new PaymentGatewayTransactionRepository(unitOfWork);

            var returnValue = repo.GetQuery().Where(t => t.JobID == jobID && t.ApplicationID == 1 && t.ResponseCode == null).OrderByDescending(t => t.ID).FirstOrDefault();
            if (returnValue == null)
                return null;
            returnValue.ResponseCode = ((int)ResponseCode).ToString();
            returnValue.Validated = true;
            returnValue.Successful = false;
            returnValue.Message = ResponseCode.ToString();
            if (!string.IsNullOrWhiteSpace(receiptNo))
                if (receiptNo.Length > 20)
                    receiptNo = receiptNo.Substring(0, 20);
            returnValue.ReceiptNo = receiptNo;

            return returnValue;
        }

        #region BRARETRA Digital Receipting
        /// <summary>
        /// Update last digital order, with code response and digital received number.
        /// </summary>
        /// <param name="jobID"></param>
        /// <param name="receiptNo">receiptNo or digital receipt code from the payment gateway response</param>
        /// <param name="ResponseCode">the code retunred from the payment gateway response</param>
        /// <returns></returns>
        protected internal PaymentGatewayTransaction UpdateLastBRARETRADigitalOrderFailedByJobID(int jobID, string receiptNo, BRARETRAPaymentGateway.SuccessCode ResponseCode)
        {
            PaymentGatewayTransactionRepository repo = new PaymentGatewayTransactionRepository(unitOfWork);

            var returnValue = repo.GetQuery().Where(t => t.JobID == jobID && t.ApplicationID == 1 && t.ResponseCode == null).OrderByDescending(t => t.ID).FirstOrDefault();
            if (returnValue == null)
                return null;
            returnValue.ResponseCode = ((int)ResponseCode).ToString();
            returnValue.Validated = true;
            returnValue.Successful = false;
            returnValue.Message = ResponseCode.ToString();
            if (!string.IsNullOrWhiteSpace(receiptNo))
                if (receiptNo.Length > 20)
                    receiptNo = receiptNo.Substring(0, 20);
            returnValue.ReceiptNo = receiptNo;

            return returnValue;
        }
        #endregion
    }
}
