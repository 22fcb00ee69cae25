using System;
using LANTEVIA.Libraries.Types;
using Microsoft.VisualBasic.CompilerServices;
using System.Linq;
using static EasyLinkExternalInterfaces.BRARETRA.BRARETRAPaymentGateway;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using System.Data;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.DTO.EasyBuild;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.EntityServices;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public partial class JobDS : JobDSBase
    {

        /// <summary>
        /// Build the incidnetreciept that will be emailed
        /// </summary>
        private EasyLinkBusiness.DTO.Job.ExtendedIncidentReceiptDTO buildeGateReceipt(UnitOfWorkMC uow,
            int jobID,
            EasyLinkKVP<int, int> subscriber,
            decimal amount,
            DateTime purchaseDate,
            string receiptNo,
            string userName)
        {
            // Need to get Subscriber new note

            EasyLinkBusiness.DTO.Job.ExtendedIncidentReceiptDTO rec = new EasyLinkBusiness.DTO.Job.ExtendedIncidentReceiptDTO();
            decimal gstPercentage = EasyLinkBusiness.Utilities.GSTHelper.GSTByJobID(jobID);
            EasyLinkBusiness.DataAccess.Repository.CRM.MemberProductRepository memProdRepo = new EasyLinkBusiness.DataAccess.Repository.CRM.MemberProductRepository(uow);
            EasyLinkBusiness.DataAccess.Repository.CRM.MemberRepository memRepo = new EasyLinkBusiness.DataAccess.Repository.CRM.MemberRepository(uow);
            EasyLinkBusiness.EntityServices.Job.JobNoteES noteServ = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);
            EasyLinkBusiness.EntityServices.CRM.MemberES memberServ = new EasyLinkBusiness.EntityServices.CRM.MemberES(uow);
            string productName = String.Empty;

            // NB.. this was failing sometimes
            try
            {
                productName = memProdRepo.GetQueryByID(subscriber.Value)
                    .Include(p => p.MenuClientSubscriptionProduct)
                    .Select(p => p.MenuClientSubscriptionProduct.Name)
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, base.LoggedInUserID, base.LoggedInSessionID, Enums.EHAApplication.EasyLink);
                throw ex;
            }

            // get the job
            EasyLinkBusiness.DataAccess.Repository.Job.JobRepository jobRepo = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(uow);
            var qBy = jobRepo.GetQueryByID(jobID)
                .Select(j => new
                {
                    ClientCompanyID = j.ClientCompanyID,
                    CallerName = j.CallerName,
                    CallerEmail = j.CallerEmail,
                    Job_No = j.Job_No,
                    Address = j.Address,
                    Suburb = j.Suburb,
                    PostCode = j.PostCode,
                    StateID = j.StateID
                }).FirstOrDefault();

            memberServ.AddNote(subscriber.Key, subscriber.Value, base.LoggedInUserID, String.Format("Payment of {0} processed for {1} incident {2}",
                amount.ToString("c"), productName, qBy.Job_No), (int)EasyLinkGlobals.Enums.MemberNoteTypes.Payment);

            if (String.IsNullOrWhiteSpace(qBy.CallerEmail))
            {
                // no email - do note
                noteServ.CreateNewNote(jobID,
                    "An email address was not recorded for this incident. The tax receipt could not be emailed.",
                    userName, Enums.JobNoteTypes.Payment);
            }

            // add state postcode
            string suburb = qBy.Suburb;
            if (qBy.StateID.HasValue)
            {
                MenuStateRepository stRepo = new MenuStateRepository(uow);
                string stateName = stRepo.GetQueryByID(qBy.StateID.Value)
                    .Select(s => s.Name)
                    .FirstOrDefault();
                if (stateName != null)
                    suburb += " " + stateName;
            }

            suburb += " " + qBy.PostCode;

            EasyLinkBusiness.DataAccess.Repository.EasyBuild.ClientCompanyRepository cRepo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.ClientCompanyRepository(uow);
            ClientCompanyReceiptDTO clientData = null;
            try
            {
                clientData = cRepo.GetClientDataForReceipt(qBy.ClientCompanyID.Value);
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString(), base.RawUserID, LoggedInSessionID);
                
                // do note and leave
                noteServ.CreateNewNote(jobID,
                    "There was a problem with the client company configuration and a tax receipt email could not be created or sent. The problem has been logged.",
                    userName, Enums.JobNoteTypes.Payment);
                uow.SaveAllChanges();

                return null;
            }
            // Figure out GST
            rec.JobID = jobID;
            rec.TotalCost = amount;
            rec.GSTAmount = amount - (amount / (1 + gstPercentage));
            rec.PurchaseDate = purchaseDate;
            rec.ReceiptNo = receiptNo;
            rec.CompanyABN = clientData.ABN;
            rec.CompanyAddress = clientData.StreetAddress;
            rec.CompanyName = clientData.Name;
            rec.CompanyPostcode = clientData.Postcode;
            rec.CompanyState = clientData.State;
            rec.CompanySuburb = clientData.Suburb;
            rec.Name = qBy.CallerName;
            rec.EmailAddress = qBy.CallerEmail;
            rec.ProductName = productName;
            rec.SiteAddressLine1 = qBy.Address;
            rec.SiteAddressLine2 = suburb;
            rec.ClientCompanyID = qBy.ClientCompanyID;

            return rec;
        }

        public EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON ResetBRARETRADigitalOrderForRetry(int JobID, string receiptNo,
            SuccessCode code)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var result = EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON.CreateNewTransferBase();

                EasyLinkBusiness.EntityServices.EasyBuild.
                    PaymentGatewayTransactionES payGatES = new EasyLinkBusiness.EntityServices.EasyBuild.PaymentGatewayTransactionES(uow);
                var payment = payGatES.UpdateLastBRARETRADigitalOrderFailedByJobID(JobID, receiptNo, code);

                uow.SaveAllChanges();

                result.Status = true;
                return result;
            }
        }

        /// <summary>
        /// Method used by xCenter/ Script engine to handle a Failure when doing the purchase of
        /// a product via thru the Digital Order Gateway
        /// </summary>
        /// <param name="JobID">JobID of the Job</param>
        /// <param name="receiptNo">receiptno returned by the xcentre call to checkpaymentStatus</param>
        /// <param name="code">failure code returned by the xcentre call to checkpaymentStatus</param>
        /// <returns></returns>
        public EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON CancelJobDueToNoPayment_Generic(int JobID, string receiptNo,
            Enums.PaymentGateway.SuccessCode code)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var result = EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON.CreateNewTransferBase();
                                
                // if we have unable to pay, there maybe an existing ervice fee product that needs to be dealt with
                // We may use reverse quantity, which does not consume the on call but charges the consumer at reduced rate
                // (plus we dont have version of this function that updates individual product consumption)

                EasyLinkBusiness.EntityServices.Job.IncidentProductES incidentProductServ = new EasyLinkBusiness.EntityServices.Job.IncidentProductES(uow);
                incidentProductServ.ReverseOutCalloutProduct(JobID, LoggedInUserID);

                // Fix for bug #1816
                HandleServiceFeeIncidentProduct(uow, JobID, -1);

                EasyLinkBusiness.EntityServices.EasyBuild.
                    PaymentGatewayTransactionES payGatES = new EasyLinkBusiness.EntityServices.EasyBuild.PaymentGatewayTransactionES(uow);
                var payment = payGatES.UpdateLastDigitalOrderFailedByJobID(JobID, receiptNo, code);

                // Some wording for the job Note
                string manager = EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(base.LoggedInUserID);
                EasyLinkBusiness.EntityServices.Job.JobNoteES noteServ = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);
                noteServ.CreateNewNote(JobID, "Payment not successful and aborted. Closing job", manager, Enums.JobNoteTypes.Payment);

                // Need to do something about the Job now
                // Now we need to cancel the job

                // Check if triage fee applies, in which case complete the job, not drop it out
                EasyLinkBusiness.DataAccess.Repository.Job.JobRepository jrepo = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(uow);
                int clientCompanyId = jrepo.GetQueryByID(JobID).Select(j => j.ClientCompanyID.Value).FirstOrDefault();


                if (ApplicationServices.EHAProductConfigurationAS.CheckTriageFeeApplies(clientCompanyId))
                {
                    CompleteIncidentDroppedOut(JobID, Enums.LostJobReasons.SupplierPaymentAbortedClosingTheIncident);


                    ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(
                        clientCompanyId,
                        JobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Complete, base.LoggedInUserID);
                }
                else
                {
                    // Drop the out
                    EasyLinkBusiness.JobBusiness.LostJobUoW lju = new EasyLinkBusiness.JobBusiness.LostJobUoW(JobID, LoggedInUserID, manager);

                    lju.Save((int)Enums.LostJobReasons.SupplierPaymentAbortedClosingTheIncident,
                        "Via script completion.", false);


                    // For script generated jobs - we may need to stick this cancelled job back on the comms queue
                    // (Only for script jobs that made it to handover)
                    ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(
                        clientCompanyId,  
                        JobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Cancel, base.LoggedInUserID);
                }

                uow.SaveAllChanges();

                // Return a hack..
                result.Status = true;
                return result;
            }
        }

        /// <summary>
        /// Method used by xCenter/ Script engine to handle a Failure when doing the purchase of
        /// a product via thru the BRARETRA Adv Integration Payment gateway
        /// </summary>
        /// <param name="JobID">JobID of the Job</param>
        /// <param name="receiptNo">receiptno returned by the xcentre call to checkpaymentStatus</param>
        /// <param name="code">failure code returned by the xcentre call to checkpaymentStatus</param>
        /// <returns></returns>
        public EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON CancelJobDueToNoPayment(int JobID, string receiptNo,
            SuccessCode code)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var result = EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON.CreateNewTransferBase();
                                
                // if we have unable to pay, there maybe an existing ervice fee product that needs to be dealt with
                // We may use reverse quantity, which does not consume the on call but charges the consumer at reduced rate
                // (plus we dont have version of this function that updates individual product consumption)

                EasyLinkBusiness.EntityServices.Job.IncidentProductES incidentProductServ = new EasyLinkBusiness.EntityServices.Job.IncidentProductES(uow);
                incidentProductServ.ReverseOutCalloutProduct(JobID, LoggedInUserID);

                // Fix for bug #1816
                HandleServiceFeeIncidentProduct(uow, JobID, -1);

                EasyLinkBusiness.EntityServices.EasyBuild.
                    PaymentGatewayTransactionES payGatES = new EasyLinkBusiness.EntityServices.EasyBuild.PaymentGatewayTransactionES(uow);
                var payment = payGatES.UpdateLastBRARETRADigitalOrderFailedByJobID(JobID, receiptNo, code);

                // Some wording for the job Note
                string manager = EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(base.LoggedInUserID);
                EasyLinkBusiness.EntityServices.Job.JobNoteES noteServ = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);
                noteServ.CreateNewNote(JobID, "Payment not successful and aborted. Closing job", manager, Enums.JobNoteTypes.Payment);

                // Need to do something about the Job now
                // Now we need to cancel the job

                // Check if triage fee applies, in which case complete the job, not drop it out
                EasyLinkBusiness.DataAccess.Repository.Job.JobRepository jrepo = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(uow);
                int clientCompanyId = jrepo.GetQueryByID(JobID).Select(j => j.ClientCompanyID.Value).FirstOrDefault();


                if (ApplicationServices.EHAProductConfigurationAS.CheckTriageFeeApplies(clientCompanyId))
                {
                    CompleteIncidentDroppedOut(JobID, Enums.LostJobReasons.SupplierPaymentAbortedClosingTheIncident);
                   

                    ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(
                        clientCompanyId,
                        JobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Complete, base.LoggedInUserID);
                }
                else
                {
                    // Drop the out
                    EasyLinkBusiness.JobBusiness.LostJobUoW lju = new EasyLinkBusiness.JobBusiness.LostJobUoW(JobID, LoggedInUserID, manager);

                    lju.Save((int)Enums.LostJobReasons.SupplierPaymentAbortedClosingTheIncident,
                        "Via script completion.", false);


                    // For script generated jobs - we may need to stick this cancelled job back on the comms queue
                    // (Only for script jobs that made it to handover)
                    ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(
                        clientCompanyId,
                        JobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Cancel, base.LoggedInUserID);
                }

                uow.SaveAllChanges();

                // Return a hack..
                result.Status = true;
                return result;
            }
        }

        /// <summary>
        /// Method used by Call-taker System / Screenpop to handle a callers wish to proceed with Site attend
        /// although our payment failed
        /// </summary>
        /// <returns></returns>
        public EasyLinkBusiness.DTO.Job.IncidentOverrideResponseDTO OverrideBRARETRADigitalOrderFailure(int JobID,
            string ReceiptNo, int SuccessCode, string OverrideComment)
        {
            string managerCommenting = string.Empty, mobile = string.Empty;
            EasyLinkBusiness.UserData.AdminUser.GetManagerOnCall(ref managerCommenting, ref mobile);

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.Job.JobRepository jrepo = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(uow);
                var uJob = jrepo.GetQueryByID(JobID).Select(j => new { JobID = j.ID, JobNo = j.Job_No, ClaimID = j.ExternalID })
                    .FirstOrDefault();

                if (uJob == null)
                    throw new NullReferenceException("Could not find job for ID : " + JobID.ToString());

                // Update the transaction as a faiilure and an override

                // Fix for bug #1816
                HandleServiceFeeIncidentProduct(uow, JobID, -1);

                EasyLinkBusiness.EntityServices.EasyBuild.
                    PaymentGatewayTransactionES payGatES = new EasyLinkBusiness.EntityServices.EasyBuild.PaymentGatewayTransactionES(uow);
                var payment = payGatES.UpdateLastBRARETRADigitalOrderFailedByJobID(JobID, ReceiptNo,
                    (EasyLinkExternalInterfaces.BRARETRA.BRARETRAPaymentGateway.SuccessCode)SuccessCode);

                // Some wording for the job Note
                string manager = EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(base.LoggedInUserID);
                EasyLinkBusiness.EntityServices.Job.JobNoteES noteServ = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);
                noteServ.CreateNewNote(JobID,
                    "Payment not successful. Failure Overridden. Manager Authorising: " + managerCommenting + " Authorising Comment: " + OverrideComment,
                    manager, Enums.JobNoteTypes.Payment);


                // Do a member note
                EasyLinkBusiness.DataAccess.Repository.CRM.MemberProductRepository memProdRepo = new EasyLinkBusiness.DataAccess.Repository.CRM.MemberProductRepository(uow);
                EasyLinkKVP<int, int> subData = memProdRepo.GetSubscriberAndProductByJobID(JobID);

                EasyLinkBusiness.EntityServices.CRM.MemberES memberServ = new EasyLinkBusiness.EntityServices.CRM.MemberES(uow);
                memberServ.AddNote(subData.Key, subData.Value, base.LoggedInUserID, String.Format(
                    "Payment not successful. Failure Overridden. Manager Authorising: {0}. Authorising Comment: {1}. Job No: {2}.",
                    managerCommenting, OverrideComment, uJob.JobNo), (int)EasyLinkGlobals.Enums.MemberNoteTypes.Payment);

                uow.SaveAllChanges();

                // get the subscriber data
                EasyLinkBusiness.DataAccess.Repository.CRM.MemberRepository memRepo =
                    new EasyLinkBusiness.DataAccess.Repository.CRM.MemberRepository(uow);
                var submember = memRepo.GetQueryByID(subData.Key).Select(m =>
                    new {FirstName = m.FirstName, LastName = m.LastName, 
                        ClientMemberNumber = m.ClientMemberNumber, ClientMembershipLevel = m.ClientMembershipLevel}).First();

                // Return the seperate member details just for the UI
                                var results = new EasyLinkBusiness.DTO.Job.IncidentOverrideResponseDTO();
                results.JobID = JobID;
                results.JobNo = uJob.JobNo;
                results.ClaimID = uJob.ClaimID;
                results.MemberID = subData.Key;
                results.MemberProductID = subData.Value;
                results.MemberName = submember.FirstName + " " + submember.LastName;
                results.MemberNo = submember.ClientMemberNumber;
                results.MembershipLevel = submember.ClientMembershipLevel;
                results.ManagerOnCall = managerCommenting;
                results.ManagerComment = OverrideComment;
                results.OkToEmail = true;

                return results;
            }
        }

        private bool checkPaymentGatewayReceiptExists(int jobId, string receiptNo)
        {
            bool paymentFound = false;
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.PaymentGatewayTransactionRepository pgtranRepo = new DataAccess.Repository.EasyBuild.PaymentGatewayTransactionRepository(uow);
                var payment = pgtranRepo.GetQuery().Where(t => t.JobID == jobId
                    && String.Compare(t.ReceiptNo, receiptNo) == 0).FirstOrDefault();

                if (payment != null)
                    paymentFound = true;
            }
            return paymentFound;
        }

        private bool checkPaymentGatewayReceiptExists(string receiptNo)
        {
            bool paymentFound = false;
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.PaymentGatewayTransactionRepository pgtranRepo = new DataAccess.Repository.EasyBuild.PaymentGatewayTransactionRepository(uow);
                var payment = pgtranRepo.GetQuery().Where(t => String.Compare(t.ReceiptNo, receiptNo) == 0).FirstOrDefault();

                if (payment != null)
                    paymentFound = true;
            }
            return paymentFound;
        }
    }
}
