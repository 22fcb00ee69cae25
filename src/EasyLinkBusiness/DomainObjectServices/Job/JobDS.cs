using static EasyLinkGlobals.Enums;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public partial class JobDS : JobDSBase
    {
        public string StarteGatePaymentAttempt(int jobID, EasyLinkGlobals.Enums.PaymentGateway.PaymentFlowMethod paymentFlowMethod)
        {
            string FlowUrl = string.Empty;
            decimal StateGSTPerc;
            int RelatedJobID = 0;

            using (var uow = new DataAccess.UnitOfWorkMC())
            {
                var parameters = new Dictionary<string, string>();

                var jobRepo = new DataAccess.Repository.Job.JobRepository(uow);

                var jobQuery = jobRepo.GetQueryByID(jobID);
                var job = jobQuery.Select(j => new
                {
                    JobID = j.ID,
                    JobNo = j.Job_No,
                    ClaimID = j.ExternalID,
                    Mats = j.MaterialSpend,
                    Amount = j.JobAmount,
                    EasyBuildJobID = j.EasyBuildID,
                    StateId = j.StateID,
                }).FirstOrDefault();

                      

                if (job == null) throw new NullReferenceException("Could not find job for ID : " + jobID.ToString());

                StateGSTPerc =  Utilities.GSTHelper.GSTByStateID(job.StateId);               

                var memberProductRepo = new DataAccess.Repository.CRM.MemberProductRepository(uow);
                var subMemProd = memberProductRepo.GetSubscriberAndProductByJobID(jobID);
                if (subMemProd == null) throw new NullReferenceException("Could not find subscriber for job : " + jobID.ToString());

                //set the amount to be payed initially to th current job amount
                decimal amount = ((decimal)(job.Amount ?? 0) + (job.Mats ?? 0)) * (1 + StateGSTPerc);

                //get all relationships. If the current job has a relationship with another job where this job is the pay for, add
                //the amount to the current job to the main amount

                var RJ = jobRepo.GetRelatedJobs(jobID).ToList();
                      
                if (RJ.Count > 0)
                {
                    foreach (var rj in RJ)
                    {
                        if (rj.RelationshipTypeID == (int)EasyLinkGlobals.Enums.RelationshipTypes.PayFor)
                        {
                            RelatedJobID = rj.RelatedJobID;

                            var rjJob = rj.EHAJobView1;

                            amount += ((decimal)(rjJob.JobAmount ?? 0) + (rjJob.MaterialSpend ?? 0)) * (1 + StateGSTPerc);
                        }
                    }
                }

                if (amount == 0)
                {
                    throw new EasyLinkException("Job amount of $0 for Job ID : " + jobID.ToString() + ". No point calling payment gateway.");
                }

                switch (paymentFlowMethod)
                {
                    case EasyLinkGlobals.Enums.PaymentGateway.PaymentFlowMethod.eGateDR:
                        
                        FlowUrl = eGateDigitalOrder(uow, jobID, job.EasyBuildJobID, job.StateId, job.JobNo, amount);
                        break;

                    case EasyLinkGlobals.Enums.PaymentGateway.PaymentFlowMethod.eGateMerchantAccount:
                        throw new NotImplementedException("cant use this function to process a payment using the eGateMerchantAccount method");
                }

                uow.SaveAllChanges();
            }

            return FlowUrl;
        }

        private string eGateDigitalOrder(EasyLinkBusiness.DataAccess.UnitOfWorkMC uow, int jobId, int? EasyBuildJobID, int? StateId, string JobNo, decimal amount)
        {
            var FlowUrl = string.Empty;


            var config = new EasyLinkExternalInterfaces.ANZ.ConfigurationInfo(0);

            //get project id

            var projecteHAID = EasyLinkBusiness.ApplicationServices.EasyBuildAS.GetProjectIDByEasyBuildJobID(EasyBuildJobID.Value);
            var CountryID = EasyLinkBusiness.ApplicationServices.EasyBuildAS.GetStateCountryID(StateId);


            var returnURL = config.TriageReturnURL + "?JobID=" + jobId;

            var digitalOrder = new EasyLinkExternalInterfaces.ANZ.DigitalOrder(jobId, config.MerchantID, config.AccessCode, config.HashSalt, 
                returnURL, LoggedInUserID, JobNo, projecteHAID);

            var message = string.Format("Payment attempt initiated for {0} through {1}", amount.ToString("c"), "eGate Payment Gateway");

            var jobNoteES = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);


            jobNoteES.CreateNewNote(jobId, message, ApplicationServices.UserAS.GetLoginName(LoggedInUserID), 
                EasyLinkGlobals.Enums.JobNoteTypes.PaymentAttempt);

            var paymentResult = string.Empty;

            var SecureHash = digitalOrder.InitialiseForPaymentSHA256(Convert.ToInt32(amount * 100));

            if (SecureHash.Equals(string.Empty))
                FlowUrl = digitalOrder.GetVPC_SHA256URL(ref SecureHash);


            return FlowUrl;
        }


        public DTO.Job.IncidentReceiptDTO ProcessSuccessfulBRARETRAPaymentAttempt(int jobID, string receiptNo, EasyLinkExternalInterfaces.BRARETRA.BRARETRAPaymentGateway.SuccessCode code)
        {
            using (var uow = new DataAccess.UnitOfWorkMC())
            {
                var paymentGatewayTransactionES = new EasyLinkBusiness.EntityServices.EasyBuild.PaymentGatewayTransactionES(uow);

                var digitalOrder = paymentGatewayTransactionES.UpdateLastBRARETRADigitalOrderWithDigitalReceiptByJobID(jobID, receiptNo, code);

                if (digitalOrder == null) throw new NullReferenceException("Could not find unreceipted digital order for job : " + jobID.ToString());

                var paymentAmount = ((decimal)digitalOrder.Amount) / 100;

                var loginName = ApplicationServices.UserAS.GetLoginName(LoggedInUserID);

                var noteES = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);

                noteES.CreateNewNote(jobID,
                    String.Format("Payment processed successfully for {0} through BRARETRA Payment Gateway", paymentAmount.ToString("c")),
                    loginName,
                    EasyLinkGlobals.Enums.JobNoteTypes.PaymentAttempt);

                // add a triage service fee for the amount paid
                HandleServiceFeeIncidentProduct(uow, jobID, -1);

                var gstPerc = EasyLinkBusiness.Utilities.GSTHelper.GSTByJobID(jobID);

                var memberProductRepo = new DataAccess.Repository.CRM.MemberProductRepository(uow);
                var memberRepo = new DataAccess.Repository.CRM.MemberRepository(uow);
                var subMemProd = memberProductRepo.GetSubscriberAndProductByJobID(jobID);


                //get a bit of info
                var memberProductsES = new EasyLinkBusiness.EntityServices.CRM.MemberES(uow);

                var product = memberProductRepo.GetQueryByID(subMemProd.Value)
                    .Include(p => p.MenuClientSubscriptionProduct)
                    .Select(p => p.MenuClientSubscriptionProduct.Name).FirstOrDefault();

                var jobRepo = new DataAccess.Repository.Job.JobRepository(uow);
                var jobQuery = jobRepo.GetQueryByID(jobID);

                var job = jobQuery.Select(j => new
                {
                    ClientCompanyID = j.ClientCompanyID,
                    CallerName = j.CallerName,
                    CallerEmail = j.CallerEmail,
                    JobNo = j.Job_No,
                    Address = j.Address,
                    Suburb = j.Suburb,
                    PostCode = j.PostCode,
                    StateId = j.StateID,
                }).FirstOrDefault();

                //add note to member as to what the receipt amount is for
                //this probably should be a stored procedure so this 
                //little bit of info can be done a bit quicker. sighs.

                memberProductsES.AddNote(subMemProd.Key, subMemProd.Value, LoggedInUserID,
                            string.Format("Payment of {0} processed for {1} incident {2}", paymentAmount.ToString("c"), product, job.JobNo),
                            (int)EBMemberSiteEnums.MemberNoteType.General);


                if (string.IsNullOrWhiteSpace(job.CallerEmail))
                    noteES.CreateNewNote(jobID, "An email address was not recorded for this incident. The tax receipt could not be emailed.",
                        loginName, EasyLinkGlobals.Enums.JobNoteTypes.PaymentAttempt);


                //od some stuff to determine the site state and suburb. This can go ultimately
                //into a site address view.

                var suburb = job.Suburb;
                if (job.StateId.HasValue)
                {
                    var stateRepo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository(uow);

                    var stateName = stateRepo.GetQueryByID(job.StateId.Value)
                        .Select(s => s.Name).FirstOrDefault();
                    if (stateName != null) suburb += " " + stateName;
                }
                suburb += " " + job.PostCode;


                var clientCompanyRepo = new DataAccess.Repository.EasyBuild.ClientCompanyRepository(uow);

                //try get the client data. we want to catch this error, just
                //to note it to the system and then return null via the 
                //catch block.

                DTO.EasyBuild.ClientCompanyReceiptDTO clientCompanyData = null;

                try
                {
                    clientCompanyData = clientCompanyRepo.GetClientDataForReceipt(job.ClientCompanyID.Value);
                }
                catch (Exception ex)
                {
                    var message = ex.ToString();
                    EasyLinkBusiness.Utilities.Logging.LogMessage(message,
                       RawUserID,
                       LoggedInSessionID);

                    //if this happens we know what the problem was, so just note it
                    noteES.CreateNewNote(jobID, "There was a problem with the client company configuration and a tax receipt email could not be created or sent. The problem has been logged.",
                        loginName, EasyLinkGlobals.Enums.JobNoteTypes.PaymentAttempt);
                    uow.SaveAllChanges();

                    return null;
                }

                uow.SaveAllChanges();

                return new DTO.Job.IncidentReceiptDTO()
                    {
                        JobID = jobID,
                        TotalCost = paymentAmount,
                        GSTAmount = paymentAmount - (paymentAmount / (1 + gstPerc)),
                        PurchaseDate = digitalOrder.InsertedDate,
                        ReceiptNo = receiptNo,

                        CompanyABN = clientCompanyData.ABN,
                        CompanyAddress = clientCompanyData.StreetAddress,
                        CompanyName = clientCompanyData.Name,
                        CompanyPostcode = clientCompanyData.Postcode,
                        CompanyState = clientCompanyData.State,
                        CompanySuburb = clientCompanyData.Suburb,
                        Name = job.CallerName,
                        EmailAddress = job.CallerEmail,
                        ProductName = product,
                        SiteAddressLine1 = job.Address,
                        SiteAddressLine2 = suburb,
                    };
            }
        }

        public DTO.Job.IncidentReceiptDTO ProcessSuccessfuleGatePaymentAttempt(int jobID, string receiptNo, EasyLinkGlobals.Enums.DigitalReceiptCompletionState code)
        {           
            using (var uow = new DataAccess.UnitOfWorkMC())
            {
                var paymentGatewayTransactionES = new EasyLinkBusiness.EntityServices.EasyBuild.PaymentGatewayTransactionES(uow);
                var paymentGatewayTransactionRepository = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.PaymentGatewayTransactionRepository(uow);
                
                var dt = paymentGatewayTransactionRepository.GetQuery()
                        .Where(t => t.JobID == jobID && String.Compare(t.ReceiptNo, receiptNo) == 0)
                        .OrderByDescending(t => t.ID)
                        .FirstOrDefault();

                if (dt == null) throw new NullReferenceException("Could not find unreceipted digital order for job : " + jobID.ToString());

                var paymentAmount = ((decimal)dt.Amount) / 100;

                var loginName = ApplicationServices.UserAS.GetLoginName(LoggedInUserID);

                var noteES = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);

                noteES.CreateNewNote(jobID,
                    String.Format("Payment processed successfully for {0} through eGate Payment Gateway", paymentAmount.ToString("c")),
                    loginName,
                    EasyLinkGlobals.Enums.JobNoteTypes.PaymentAttempt);

                // add a triage service fee for the amount paid
                HandleServiceFeeIncidentProduct(uow, jobID, -1);

                var memberProductRepo = new DataAccess.Repository.CRM.MemberProductRepository(uow);
                var subMemProd = memberProductRepo.GetSubscriberAndProductByJobID(jobID);

                var result = buildeGateReceipt(uow, jobID, subMemProd, paymentAmount, dt.InsertedDate, receiptNo, loginName);

                uow.SaveAllChanges();

                                                
                return result;
            }
        }
    }
}
