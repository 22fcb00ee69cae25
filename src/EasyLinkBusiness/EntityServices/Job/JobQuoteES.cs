using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using JLGUtilitiesLibrary;
using static EasyLinkGlobals.Enums;
using Microsoft.VisualBasic;

namespace EasyLinkBusiness.EntityServices.Job
{
    public partial class JobQuoteES : EntityServiceMC<EHAJobQuoteHeader>
    {
        public JobQuoteES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAJobQuoteHeader CreateNewQuoteHeader(EHAJobView job, string Description, int UserID)
        {
            EHAJobQuoteHeader qhd = new EHAJobQuoteHeader();

            qhd.Accepted = false;

            if (Description.Length > 50)
                Description = Strings.Left(Description, 50);

            qhd.Description = Description;
            qhd.EHAJobView = job;
            qhd.InsertedByID = UserID;
            qhd.InsertedDate = DateTime.Now;
            qhd.JobAmount = 0m;
            qhd.Materials = 0m;

            qhd.VendorCost = 0m;

            return qhd;
        }

        /// <summary>
        /// Adds a ClientProductItem type quote item to the quote.
        /// </summary>
        /// <returns>The Updated Job Quote.</returns>
        public EHAJobQuoteHeader AddClientProductItemToQuote(EHAJobQuoteHeader header,
            MenuEHAClientProduct clientProduct, int userID, int quantity)
        {
            if (quantity != 0)
            {
                EHAJobQuoteItem qitem = new EHAJobQuoteItem();

                qitem.ClientProductID = clientProduct.ID;
                qitem.ClientUnitAmount = clientProduct.SalesPrice;
                qitem.Description = Strings.Left(clientProduct.ProductCode + " " + clientProduct.Description, 500);
                qitem.EHAJobQuoteHeader = header;
                qitem.InsertedByID = userID;
                qitem.InsertedDate = DateTime.Now;
                qitem.Quantity = quantity;
                qitem.VendorUnitAmount = clientProduct.ContractorCost;
                qitem.QuoteItemTypeID = (int)EasyLinkGlobals.Enums.QuoteItemType.PreliminaryWork;

                //update total cost, can be negative, no abs function
                header.VendorCost += qitem.Quantity * qitem.VendorUnitAmount;

                //update sales, can be negative, no abs function
                header.JobAmount += qitem.Quantity * qitem.ClientUnitAmount;

                unitOfWork.context<EasyLinkEntities>().EHAJobQuoteItem.Add(qitem);
            }

            return header;
        }

        /// <summary>
        /// Adds a ClientProductItem type quote item to the quote.
        /// </summary>
        /// <returns>The Updated Job Quote.</returns>
        public EHAJobQuoteHeader AddClientProductItemToQuoteHandlePriceOverride(EHAJobQuoteHeader header,
            MenuEHAClientProduct clientProduct, int userID, int quantity, decimal? overridePrice)
        {
            if (quantity != 0)
            {
                EHAJobQuoteItem qitem = new EHAJobQuoteItem();

                qitem.ClientProductID = clientProduct.ID;
                qitem.ClientUnitAmount = clientProduct.SalesPrice;
                qitem.Description = Strings.Left(clientProduct.ProductCode + " " + clientProduct.Description, 500);
                qitem.EHAJobQuoteHeader = header;
                qitem.InsertedByID = userID;
                qitem.InsertedDate = DateTime.Now;
                qitem.Quantity = quantity;
                qitem.VendorUnitAmount = clientProduct.ContractorCost;
                qitem.QuoteItemTypeID = (int)EasyLinkGlobals.Enums.QuoteItemType.PreliminaryWork;
                if (overridePrice.HasValue)
                    qitem.ClientUnitAmount = Math.Round(overridePrice.Value, 2) / quantity;

                //update total cost, can be negative, no abs function
                header.VendorCost += qitem.Quantity * qitem.VendorUnitAmount;

                //handle override
                if (overridePrice.HasValue)
                    header.JobAmount += Math.Round(overridePrice.Value, 2);
                else
                    //update sales, can be negative, no abs function
                    header.JobAmount += qitem.Quantity * qitem.ClientUnitAmount;

                unitOfWork.context<EasyLinkEntities>().EHAJobQuoteItem.Add(qitem);
            }

            return header;
        }

        /// <summary>
        /// Adds a FreeformItem quote to a quote ie. a non-product entry line.
        /// </summary>
        /// <param name="header">The quote header.</param>
        /// <param name="description">The description.</param>
        /// <param name="price">The price.</param>
        /// <param name="quantity">The quantity.</param>
        /// <returns></returns>
        public EHAJobQuoteHeader AddFreeformItemToQuote(EHAJobQuoteHeader header, int userID,
            string description, decimal price, decimal cost, int quantity)
        {
            if (quantity != 0 && !string.IsNullOrWhiteSpace(description))
            {
                EHAJobQuoteItem qitem = new EHAJobQuoteItem();

                qitem.ClientProductID = null;
                qitem.ClientUnitAmount = price;
                qitem.Description = Strings.Left(description, 500);
                qitem.EHAJobQuoteHeader = header;
                qitem.InsertedByID = userID;
                qitem.InsertedDate = DateTime.Now;
                qitem.Quantity = quantity;
                qitem.VendorUnitAmount = cost;
                qitem.QuoteItemTypeID = (int)EasyLinkGlobals.Enums.QuoteItemType.FreeformItem;

                //update total cost, can be negative, no abs function
                header.VendorCost += qitem.Quantity * qitem.VendorUnitAmount;

                //update sales, can be negative, no abs function
                header.JobAmount += qitem.Quantity * qitem.ClientUnitAmount;

                unitOfWork.context<EasyLinkEntities>().EHAJobQuoteItem.Add(qitem);
            }

            return header;
        }

        /// <summary>
        /// Adds an in-field quote item of the given type to the quote.
        /// </summary>
        /// <returns>The Updated Job Quote.</returns>
        public EHAJobQuoteHeader AddInfieldItemToQuote(EHAJobQuoteHeader header, int userID,
            string description, decimal price, decimal cost, decimal quantity, QuoteItemType quoteItemType)
        {
            if (quantity != 0 && !string.IsNullOrWhiteSpace(description))
            {
                EHAJobQuoteItem qitem = new EHAJobQuoteItem();

                qitem.ClientProductID = null;
                qitem.ClientUnitAmount = price;
                qitem.Description = Strings.Left(description, 500);
                qitem.EHAJobQuoteHeader = header;
                qitem.InsertedByID = userID;
                qitem.InsertedDate = DateTime.Now;
                qitem.Quantity = quantity;
                qitem.VendorUnitAmount = cost;
                qitem.QuoteItemTypeID = (int)quoteItemType;

                if (qitem.Quantity < 0)
                {
                    header.VendorCost += qitem.Quantity * qitem.VendorUnitAmount;

                    header.JobAmount += qitem.Quantity * qitem.ClientUnitAmount;
                }
                else
                {
                    header.VendorCost += qitem.Quantity * qitem.VendorUnitAmount;

                    header.JobAmount += qitem.Quantity * qitem.ClientUnitAmount;
                }

                unitOfWork.context<EasyLinkEntities>().EHAJobQuoteItem.Add(qitem);
            }

            return header;
        }

        /// <summary>
        /// Copies all quotes of one job to another job.
        /// </summary>
        /// <param name="jobToCopyTo">The job receiving the quotes.</param>
        /// <param name="jobIdToCopyFrom">ID of the job whose quotes are copied.</param>
        /// <param name="userID">The user ID.</param>
        /// <returns>The copied quotes whose originals were accepted</returns>
        protected internal List<EHAJobQuoteHeader> CopyQuotesBetweenJobs(EHAJobView jobToCopyTo, int jobIdToCopyFrom, int userID)
        {
            var acceptedQuotes = new List<EHAJobQuoteHeader>();
            List<EHAJobQuoteHeader> quotesToCopyFrom = GetQuoteHeadersByJobID(jobIdToCopyFrom);

            foreach (var quote in quotesToCopyFrom)
            {
                List<EHAJobQuoteItem> quoteItemsToCopy = quote.EHAJobQuoteItem.ToList();
                EHAJobQuoteHeader newJobQuote = CreateNewQuoteHeader(jobToCopyTo, quote.Description, userID);

                //track copied 'accepted' quotes
                if (quote.Accepted)
                    acceptedQuotes.Add(newJobQuote);

                foreach (var quoteItem in quoteItemsToCopy)
                {
                    if (quoteItem.ClientProductID != null)
                    {
                        AddClientProductItemToQuote(newJobQuote, quoteItem.MenuEHAClientProduct, userID, Convert.ToInt32(quoteItem.Quantity));
                    }
                    else
                    {
                        AddInfieldItemToQuote(newJobQuote, userID, quoteItem.Description, quoteItem.ClientUnitAmount, quoteItem.VendorUnitAmount, quoteItem.Quantity, (QuoteItemType)quoteItem.QuoteItemTypeID);
                    }
                }
            }

            return acceptedQuotes;
        }

        /// <summary>
        /// Gets the quote headers by job ID
        /// </summary>
        /// <param name="jobID">Job ID</param>
        /// <returns></returns>
        private List<EHAJobQuoteHeader> GetQuoteHeadersByJobID(int jobID)
        {
            JobQuoteHeaderRepository jobQuoteRepo = new JobQuoteHeaderRepository(unitOfWork);

            return jobQuoteRepo.GetQueryByJobID(jobID).ToList();
        }
    }
}
