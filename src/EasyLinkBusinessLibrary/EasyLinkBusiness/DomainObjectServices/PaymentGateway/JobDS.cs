using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.EntityServices.EasyBuild;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Schema;
using System.Xml.Serialization;
using EasyLinkBusiness.DTO.Job;
using Newtonsoft.Json;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public partial class JobDS : JobDSBase
    {

        bool mScheduledSuccess;
        string mUserName;
        public EasyLinkGlobals.Enums.JobCompletionState SaveStatus;
        public string SaveMessage;
        public EasyLinkGlobals.Enums.JobCompletionState SaveScheduledStatus;

        public JobPumpDTO GetJobDetailsForPump(int jobID)
        {
            JobPumpDTO retVal; JobPumpDTO dto = new JobPumpDTO();
            using (var uow = new UnitOfWorkMC())
            {
                var repo = new JobRepository(uow);
                var query = repo.GetQueryByID(jobID);
                dto = query.AsNoTracking().Select(x => new JobPumpDTO
                {
                    EasyBuildJobID = x.EasyBuildID,
                    jobID = x.ID
                }).FirstOrDefault();
            }
            retVal = dto;
            return retVal;
        }

        public JobCompletionDataDTO GetJobCompletionDetails(int jobID)
        {
            JobCompletionDataDTO retVal;
            JobCompletionDataDTO dto = new JobCompletionDataDTO();
            using (var uow = new UnitOfWorkMC())
            {
                var repo = new JobRepository(uow);
                var query = repo.GetQueryByID(jobID);
                dto = query.AsNoTracking().Select(x => new JobCompletionDataDTO
                {
                    JC_DateTime = x.JC_DateTime,
                    JC_DateTimeLANTEVIA = x.JC_DateTimeLANTEVIA,
                    JobId = x.ID,
                    JobStatus = x.Status
                }).FirstOrDefault();
            }
            retVal = dto;
            return retVal;
        }

        private MerchantDataDTO loadJobDataForeGateMerchantTransaction(UnitOfWorkMC uow, int jobID)
        {
            MerchantDataDTO returnVal = new MerchantDataDTO();

            JobRepository jr = new JobRepository(uow);
            IQueryable<EasyLinkBusiness.Models.EHAJobView> q = jr.GetQueryByID(jobID);

            var jobData = q.Select(j =>
                    new
                    {
                        j.ID,
                        j.Job_No,
                        j.ExternalID,
                        j.MaterialSpend,
                        j.JobAmount,
                        j.EasyBuildID,
                        j.StateID,
                        j.ClientCompanyID
                    }
                ).FirstOrDefault();

            if (jobData == null)
            {
                throw new NullReferenceException("Could not find job for ID : " + jobID);
            }
            else
            {
                if (jobData.EasyBuildID == null)
                {
                    throw new NullReferenceException("Job ID : " + jobID + " does not have easybuildID");
                }
            }
            var gst = GSTHelper.GSTByStateID(jobData.StateID);

            MemberProductRepository mpr = new MemberProductRepository(uow);
            returnVal.subscriber = mpr.GetSubscriberAndProductByJobID(jobID);

            if (returnVal.subscriber == null)
            {
                throw new NullReferenceException("Could not find subscriber for job : " + jobID);
            }

            //billing job - will be updated if job in complex
            if (jobData.ClientCompanyID == null)
            {
                throw new NullReferenceException("Could not find client company for job : " + jobID);
            }

            returnVal.jobID = jobID;
            returnVal.billingJobID = jobID;
            returnVal.billingEasyBuildJobID = jobData.EasyBuildID.Value;
            returnVal.billingJobNo = jobData.Job_No;
            returnVal.clientCompanyID = (int)jobData.ClientCompanyID;
            returnVal.amount = Convert.ToDecimal(jobData.JobAmount == null ? 0 : jobData.JobAmount) + (jobData.MaterialSpend == null ? 0 : (decimal)jobData.MaterialSpend);
            returnVal.orderRef = jobData.EasyBuildID != null ? jobData.EasyBuildID.ToString() : "JN:" + jobData.Job_No;

            List<EHARelatedJobs> related = jr.GetRelatedJobs(jobID).ToList();
            if (related.Count > 0)
            {
                returnVal.billingJobRelationshipType = JobRelationshipTypes.NO;
                foreach (EHARelatedJobs r in related)
                {
                    if (r.RelationshipTypeID == JobRelationshipTypes.Secondary.GetHashCode())
                    {
                        returnVal.billingJobRelationshipType = EasyLinkGlobals.Enums.JobRelationshipTypes.Secondary;
                        returnVal.billingJobID = r.RelatedJobID;
                        EHAJobView billingJob = r.EHAJobView;
                        if (billingJob.EasyBuildID == null)
                        {
                            throw new NullReferenceException("Related Job ID : " + returnVal.billingJobID + " does not have easybuildID");
                        }
                        returnVal.billingEasyBuildJobID = (int)billingJob.EasyBuildID;
                        returnVal.billingJobNo = billingJob.Job_No;
                        returnVal.amount += Convert.ToDecimal(billingJob.JobAmount == null ? 0 : billingJob.JobAmount) + (billingJob.MaterialSpend == null ? 0 : (decimal)billingJob.MaterialSpend);
                    }
                }
            }

            //add the gst
            decimal gstAmount = returnVal.amount * gst;
            returnVal.amount += gstAmount;

            returnVal.amountFormatted = Strings.FormatCurrency(returnVal.amount, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);

            return returnVal;
        }

        public MerchantDataDTO geteGateMerchantData(int jobID)
        {
            MerchantDataDTO returnVal = new MerchantDataDTO();
            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                Dictionary<string, string> post = new Dictionary<string, string>();

                returnVal = loadJobDataForeGateMerchantTransaction(uow, jobID);

                if ((returnVal.amount == 0))
                {
                    throw new EasyLinkException("Job amount of $0 for Job ID : " + jobID + ". No point calling payment gateway.");
                }

            }
            return returnVal;

        }

        public ExtendedIncidentReceiptDTO processeGateMerchantPayment(int jobID, string receipt)
        {
            ExtendedIncidentReceiptDTO returnVal = new ExtendedIncidentReceiptDTO();
            MerchantDataDTO m = new MerchantDataDTO();


            if (checkPaymentGatewayReceiptExists(receipt))
            {
                throw new Exception("This receipt number has already been entered.");
            }

            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                m = loadJobDataForeGateMerchantTransaction(uow, jobID);

                PaymentGatewayTransactionES pggre = new PaymentGatewayTransactionES(uow);
                string pggRefID = pggre.CreateTransactionRefID(m.billingJobID, m.billingJobNo, this.LoggedInUserID);

                pggre.AddNewDigitalOrder(
                    m.billingJobID,
                    pggRefID,
                    m.billingEasyBuildJobID.ToString(),
                    Convert.ToInt32(m.amount * 100),
                    "EGATE MERCHANT ACCOUNT",
                    this.LoggedInUserID,
                    receipt,
                    EasyLinkGlobals.Enums.DigitalReceiptCompletionState.Initiated);


                string username = UserAS.GetLoginName(this.LoggedInUserID);

                JobNoteES jnes = new JobNoteES(uow);
                jnes.CreateNewNote(
                    m.billingJobID,
                    string.Format("Payment processed successfully for {0} through eGate Payment Gateway", m.amount.ToString("c")),
                    username,
                    EasyLinkGlobals.Enums.JobNoteTypes.BillingCompanyProcessingPayment);

                HandleServiceFeeIncidentProduct(uow, m.billingJobID, -1);

                returnVal = buildeGateReceipt(uow, m.billingJobID, m.subscriber, m.amount, DateTime.Now, receipt, username);
                returnVal.BillingJobID = m.billingJobID;
                returnVal.BillingJobRelationshipType = m.billingJobRelationshipType;

                CompanyRepository cr = new CompanyRepository(uow);
                int companyID = cr.GetCompanyIDByClientCompanyID(returnVal.ClientCompanyID.Value);

                var company = cr.GetQueryByID(companyID)
                    .Select(j =>
                           new
                           {
                               companyName = j.LetterheadName,
                               companyAddress = j.StreetNumber + " " + j.StreetName + " " + j.StreetType,
                               companySuburb = j.Suburb,
                               companyState = j.State,
                               companyPostcode = j.PostCode,
                               companyABN = j.ABN
                           }).FirstOrDefault();

                returnVal.CompanyName = company.companyName;
                returnVal.CompanyAddress = company.companyAddress;
                returnVal.CompanySuburb = company.companySuburb;
                returnVal.CompanyState = company.companyState;
                returnVal.CompanyPostcode = company.companyPostcode;
                returnVal.CompanyABN = company.companyABN;

                //save everything up until this point in the case that it dies - so we can send out the receipt email
                uow.SaveAllChanges();
            }

            return returnVal;

        }

        public Dictionary<string, string> StartBRARETRAPaymentAttempt(int jobID)
        {
            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {

                Dictionary<string, string> post = new Dictionary<string, string>();

                JobRepository jr = new JobRepository(uow);
                IQueryable<EasyLinkBusiness.Models.EHAJobView> q = jr.GetQueryByID(jobID);

                var jobData = q.Select(j =>
                        new
                        {
                            j.ID,
                            j.Job_No,
                            ClaimID = j.ExternalID,
                            j.MaterialSpend,
                            j.JobAmount,
                            EasyBuildJobID = j.EasyBuildID
                        }
                    ).FirstOrDefault();

                if (jobData == null)
                {
                    throw new NullReferenceException("Could not find job for ID : " + jobID);
                }

                var gst = GSTHelper.GSTByJobID(jobData.ID);


                MemberProductRepository mpr = new MemberProductRepository(uow);
                EasyLinkKVP<int, int> subscriberAndProduct = mpr.GetSubscriberAndProductByJobID(jobID);

                if (subscriberAndProduct == null)
                {
                    throw new NullReferenceException("Could not find subscriber for job : " + jobID);
                }

                decimal amount = (Convert.ToDecimal(jobData.JobAmount == null ? 0 : jobData.JobAmount) + (jobData.MaterialSpend == null ? 0 : (decimal)jobData.MaterialSpend)) * (1 + gst);

                if (amount == 0)
                {
                    throw new EasyLinkException("Job amount of $0 for Job ID : " + jobID + ". No point calling payment gateway.");
                }

                JobNoteES jnes = new JobNoteES(uow);
                jnes.CreateNewNote(
                    jobID,
                    string.Format("Payment attempt initiated for {0} through BRARETRA Payment Gateway", amount.ToString("c")),
                    UserAS.GetLoginName(LoggedInUserID),
                    EasyLinkGlobals.Enums.JobNoteTypes.BillingCompanyProcessingPayment);

                string project = ApplicationServices.EasyBuildAS.GetProjectIDByEasyBuildJobID((int)jobData.EasyBuildJobID);

                PaymentGatewayTransactionES pggre = new PaymentGatewayTransactionES(uow);
                string pggRefID = pggre.CreateTransactionRefID(jobData.ID, jobData.Job_No, this.LoggedInUserID);

                pggre.AddNewDigitalOrder(
                    jobData.ID,
                    pggRefID,
                    project,
                    Convert.ToInt32(amount * 100),
                    "BRARETRA IFRAME",
                    this.LoggedInUserID);

                // may have changes - so save uow
                uow.SaveAllChanges();


                if (!(jobData.ClaimID == null))
                {
                    post.Add("claimid", jobData.ClaimID);
                }

                post.Add("subscriberid", subscriberAndProduct.Key.ToString());
                post.Add("subscriptionproductid", subscriberAndProduct.Value.ToString());
                post.Add("incidentid", jobData.ID.ToString());
                post.Add("price", amount.ToString("F2"));


                return post;

            }

        }

    }

}
