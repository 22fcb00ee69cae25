using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.Job
{
    public class IncidentProductES : EntityServiceMC<EasyLinkBusiness.Models.EHAJobIncidentProduct>
    {
        public IncidentProductES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        
        protected internal EasyLinkBusiness.Models.EHAJobIncidentProduct Add(int jobID, int clientProductID, int quantity, int userID)
        {
            //Needs to be fired when parts are issued

            var clientProductRepo = new DataAccess.Repository.Admin.ClientProductRepository(unitOfWork);
            var clientProduct = clientProductRepo.getEntityByID(clientProductID);
            if (clientProduct == null)
                throw new NullReferenceException("Could not find client product for ID: " + clientProductID);

            if (clientProductID == 0)
                throw new EasyLinkException(string.Format("Unable to add this incident product {0} to the job {1}.", clientProductID.ToString(), jobID.ToString()));

            var assoc = new EasyLinkBusiness.Models.EHAJobIncidentProduct();
            assoc.ClientProductID = clientProductID;
            assoc.Cost = clientProduct.ContractorCost;
            assoc.InsertedByID = userID;
            assoc.InsertedDate = DateTime.Now;
            assoc.JobID = jobID;
            assoc.Price = clientProduct.SalesPrice;
            assoc.ProductCode = clientProduct.ProductCode;
            assoc.Quantity = quantity;
            assoc.IsCalloutProduct = false;

            this.Context<Models.EasyLinkEntities>().EHAJobIncidentProduct.Add(assoc);

            var reason = "Updated job amount from {0} to {1} by way of adding incident product " + clientProduct.Description;
            this.UpdateJobAmountAndCost(jobID, (clientProduct.SalesPrice * quantity), (clientProduct.ContractorCost * quantity), reason, userID);

            return assoc;
        }

        protected internal List<EasyLinkBusiness.Models.EHAJobIncidentProduct> Add(int JobID, List<EasyLinkKVP<int, int>> partsList, int userID)
        {
            //Needs to be fired when parts are issued

            var clientProductRepo = new DataAccess.Repository.Admin.ClientProductRepository(unitOfWork);
            var clientProducts = clientProductRepo.GetProductsByIDList(partsList.Select(p => p.Key).ToList());

            if (clientProducts.Count != partsList.Count)
                throw new NullReferenceException("Could not find all client products to add as incident products");


            var assocs = new List<EasyLinkBusiness.Models.EHAJobIncidentProduct>();
            decimal totalCost = 0;
            decimal totalPrice = 0;
            foreach (var cp in clientProducts)
            {
                var assoc = new EasyLinkBusiness.Models.EHAJobIncidentProduct();
                assoc.ClientProductID = cp.ID;
                assoc.Cost = cp.ContractorCost;
                assoc.InsertedByID = userID;
                assoc.InsertedDate = DateTime.Now;
                assoc.JobID = JobID;
                assoc.Price = cp.SalesPrice;
                assoc.ProductCode = cp.ProductCode;
                assoc.Quantity = partsList.Where(p => p.Key == cp.ID).First().Value;
                assoc.IsCalloutProduct = false;

                this.Context<Models.EasyLinkEntities>().EHAJobIncidentProduct.Add(assoc);

                totalCost = totalCost + (assoc.Cost * (assoc.Quantity));
                totalPrice = totalPrice + (assoc.Price * (assoc.Quantity));
                assocs.Add(assoc);
            }

            var reason = "Updated job amount from {0} to {1} by way of adding " + clientProducts.Count.ToString() + " parts list incident products.";
            this.UpdateJobAmountAndCost(JobID, totalPrice, totalCost, reason, userID);

            return assocs;
        }

        protected internal EasyLinkBusiness.Models.EHAJobIncidentProduct AddCalloutProduct(int jobID, string productCode, decimal Price, int UserID)
        {
            //Needs to be fired when the job is first allocated or details are updated

            var calloutProduct = this.GetCalloutIncidentProductByJob(jobID);
            if (calloutProduct != null)
                throw new EasyLinkException(string.Format("Attempted to add a callout product to job {0} which already has one", jobID.ToString()));

            var assoc = new EasyLinkBusiness.Models.EHAJobIncidentProduct();
            assoc.ClientProductID = null;
            assoc.Cost = 0;
            assoc.InsertedByID = UserID;
            assoc.InsertedDate = DateTime.Now;
            assoc.JobID = jobID;
            assoc.Price = Price;
            assoc.ProductCode = productCode;
            assoc.Quantity = 1;
            assoc.IsCalloutProduct = true;

            this.Context<Models.EasyLinkEntities>().EHAJobIncidentProduct.Add(assoc);

            return assoc;
        }

        protected internal EasyLinkBusiness.Models.EHAJobIncidentProduct ReverseOutCalloutProduct(int jobID, int userID)
        {
            //Needs to be fired when the job status is set to cancelled

            var calloutProduct = this.GetCalloutIncidentProductByJob(jobID);
            if (calloutProduct == null)
                return null;

            //Program reverses out the callout
            var newAssoc = new EasyLinkBusiness.Models.EHAJobIncidentProduct();
            newAssoc.ClientProductID = calloutProduct.ClientProductID;
            newAssoc.Cost = calloutProduct.Cost;
            newAssoc.InsertedByID = userID;
            newAssoc.InsertedDate = DateTime.Now;
            newAssoc.IsCalloutProduct = false;
            newAssoc.JobID = jobID;
            newAssoc.Price = calloutProduct.Price;
            newAssoc.ProductCode = calloutProduct.ProductCode;
            newAssoc.Quantity = 0 - calloutProduct.Quantity; //Interjects a 'negative' quantity

            this.Context<Models.EasyLinkEntities>().EHAJobIncidentProduct.Add(newAssoc);

            var reason = "Updated job amount from {0} to {1} by way of reversing out incident product to cancel incident " + calloutProduct.ProductCode;
            this.UpdateJobAmountAndCost(jobID, (calloutProduct.Price * (0 - calloutProduct.Quantity)), (calloutProduct.Cost * (0 - calloutProduct.Quantity)), reason, userID);

            return newAssoc;
        }

        protected internal EasyLinkBusiness.Models.EHAJobIncidentProduct UpdateCalloutProductCost(int jobID, decimal Cost)
        {
            //Needs to be fired when the job is allocated a contractor

            var calloutProduct = this.GetCalloutIncidentProductByJob(jobID);
            if (calloutProduct != null)
                calloutProduct.Cost = Cost;

            return calloutProduct;
        }
        
        protected internal EasyLinkBusiness.Models.EHAJobIncidentProduct CreateCancelRuleCalloutProduct(EasyLinkBusiness.Models.EHAJobIncidentProduct currentCalloutProduct, int jobID, EasyLinkBusiness.Models.EHAProductCancellationRule cancellationRule, bool jobIsAllocated, int userID)
        {
            if(currentCalloutProduct == null)
                currentCalloutProduct = this.GetCalloutIncidentProductByJob(jobID);

            if(currentCalloutProduct == null)
                throw new NullReferenceException("Could not find callout incident product for job " + jobID.ToString());

            //Ensures entity is attached so it's going to the database
            if (this.Context<Models.EasyLinkEntities>().Entry(currentCalloutProduct).State == System.Data.Entity.EntityState.Detached)
                this.Context<Models.EasyLinkEntities>().EHAJobIncidentProduct.Attach(currentCalloutProduct);

            var callCost = cancellationRule.UnallocatedDiscountedCalloutCost;
            var callPrice = cancellationRule.UnallocatedDiscountedCalloutFee;

            if (jobIsAllocated)
            {
                callCost = cancellationRule.AllocatedDiscountedCalloutCost;
                callPrice = cancellationRule.AllocatedDiscountedCalloutFee;
            }

            currentCalloutProduct.IsCalloutProduct = false; //ReverseOut the existing callout product

            //Then add a new one
            var newCallout = new EasyLinkBusiness.Models.EHAJobIncidentProduct();
            newCallout.ClientProductID = null; //This is the witness protection version of the callout
            newCallout.Cost = currentCalloutProduct.Cost * callCost;
            newCallout.InsertedByID = userID;
            newCallout.InsertedDate = DateTime.Now;
            newCallout.JobID = currentCalloutProduct.JobID;
            newCallout.Price = currentCalloutProduct.Price * callPrice;
            newCallout.ProductCode = currentCalloutProduct.ProductCode; //Saves off the product code
            newCallout.Quantity = 1;
            newCallout.IsCalloutProduct = true;

            this.Context<Models.EasyLinkEntities>().EHAJobIncidentProduct.Add(newCallout);

            var reason = "Updated job amount from {0} to {1} by way of discounting incident product as per cancellation rule: " + newCallout.ProductCode;
            this.UpdateJobAmountAndCost(jobID, newCallout.Price, newCallout.Cost, reason, userID);

            return newCallout;
        }
        
        private EasyLinkBusiness.Models.EHAJobIncidentProduct GetIncidentProductByID(int id)
        {
            var repo = new DataAccess.Repository.Job.IncidentProductRepository(unitOfWork);
            var entity = repo.getEntityByID(id);

            if (entity == null)
                throw new NullReferenceException("Could not find Incident Product for ID: " + id);

            return entity;
        }
        
        private EasyLinkBusiness.Models.EHAJobIncidentProduct GetCalloutIncidentProductByJob(int jobID)
        {
            var repo = new DataAccess.Repository.Job.IncidentProductRepository(unitOfWork);
            return repo.GetCalloutIncidentProductByJobID(jobID);
        }

        private EasyLinkBusiness.Models.EHAJobView UpdateJobAmountAndCost(int jobID, decimal addedPrice, decimal addedCost, string reason, int userID)
        {
            EasyLinkBusiness.Models.EHAJobView result = null;

            EasyLinkBusiness.EntityServices.Job.JobES jobES = new JobES(unitOfWork);

            if (Decimal.Compare(addedPrice, 0) != 0) //i.e. addedPrice is NOT 0
                result = jobES.UpdatePrice(jobID, addedPrice, userID, reason);

            if (Decimal.Compare(addedCost, 0) != 0) //i.e. addedCost is NOT 0
            {
                reason = reason.Replace("amount", "vendor price"); //Vendor Price is used in prompts instead of Job Cost
                result = jobES.UpdateCost(jobID, addedCost, userID, reason);
            }

            return result;
        }
    }
}
