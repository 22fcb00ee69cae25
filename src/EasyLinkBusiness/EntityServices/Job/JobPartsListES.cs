using System;
using System.Collections.Generic;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using JLGUtilitiesLibrary;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.Job
{
    public partial class JobPartsListES : EntityServiceMC<EHAJobPartsList>
    {
        public JobPartsListES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Adds a new line item to the parts list.
        /// </summary>
        /// <returns></returns>
        public EHAJobPartsList AddNewEHAJobPartsList(int jobID,
            int productID, string code, string description,
                int quantity, int userID)
        {
            EHAJobPartsList jp = new EHAJobPartsList();

            jp.JobID = jobID;
            jp.ClientProductID = productID;
            jp.Code = code;
            jp.Description = description;
            jp.Quantity = quantity;
            jp.IsDeleted = false;
            jp.InsertedByID = userID;
            jp.InsertedDate = DateTime.Now;

            unitOfWork.context<EasyLinkEntities>().EHAJobPartsList.Add(jp);

            return jp;
        }

        /// <summary>
        /// Updates an existing line item on the parts list.
        /// </summary>
        /// <returns></returns>
        public EHAJobPartsList UpdateEHAJobPartsList(int ID, int jobID,
            int productID, string code, string description,
                int quantity, bool isDeleted, int userID)
        {
            JobPartsListRepository rep = new JobPartsListRepository(unitOfWork);

            EHAJobPartsList jp = rep.GetByID(ID);

            if (jp == null)
                throw new EasyLinkException("Could not find Job Part List for ID: " + ID.ToString());

            jp.JobID = jobID;
            jp.Code = code;
            jp.ClientProductID = productID;
            jp.Description = description;
            jp.Quantity = quantity;
            jp.IsDeleted = isDeleted;
            jp.InsertedByID = userID;
            jp.InsertedDate = DateTime.Now;

            return jp;
        }
    }
}
