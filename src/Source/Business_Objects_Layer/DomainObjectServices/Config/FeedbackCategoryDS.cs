using System;
using System.Collections.Generic;
using System.Linq;

using DAC = EasyLinkBusiness.DataAccess;
using ENT = EasyLinkBusiness.Models;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class FeedbackCategoryDS
    {
        #region Class Fields

        private int _UserID;
        private int? _SessionID;

        #endregion

        #region Constructors

        public FeedbackCategoryDS(int userID, int? sessionID)
        {
            this._UserID = userID;
            this._SessionID = sessionID;
        }

        #endregion

        #region Methods

        #region Get Methods

        /// <summary>
        /// Gets a list of Job FeedbackCategories formatted for a DropDownList.
        /// </summary>
        /// <param name="addBlank">Should the list include a blank at the start.</param>
        /// <returns>EasyLink KeyValue Pair List for Feekback Category Feedback Categories.</returns>
        public List<EasyLinkKVP<int, string>> GetFeedbackCategoriesForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> returnThis;
            List<EasyLinkKVP<int, string>> holder = new List<EasyLinkKVP<int, string>>();

            if (addBlank == true)
                holder.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });
           
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository FeedbackCategoryRep =
                    new DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository(unitOfWork);

                holder.AddRange((from s in FeedbackCategoryRep.GetQuery().OrderBy(s => s.ListOrder)
                                 select new EasyLinkKVP<int, string>
                                                {
                                                    Key = s.ID,
                                                    Value = s.Name,
                                                }).ToList());
            }

            returnThis = holder;
            return returnThis;
        }

        /// <summary>
        /// Gets an FeedbackCategory item from the FeedbackCategoryID.
        /// </summary>
        /// <param name="FeedbackCategoryID">The ID for the FeedbackCategory in the MenuEHAJobFeedbackCategory Table.</param>
        /// <returns>Job MenuEHAJobFeedbackCategory item.</returns>
        public ENT.MenuEHAJobFeedbackCategory GetFeedbackCategory(int feedbackCategoryID)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository FeedbackCategoryRep =
                    new DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository(unitOfWork);

                return FeedbackCategoryRep.getEntityByID(feedbackCategoryID);
            }
        }


        /// <summary>
        /// Checks to see if a feedbackCategory name already exists in the MenuDALDEFENFeedbackCategory table based on the name.
        /// </summary>
        /// <param name="nameToCheck">The name to look for in the MenuEHAJobFeedbackCategory table.</param>
        /// <param name="selectedFeedbackCategoryID">Passed only if the request is an update - ensures that the Name search doesn't return a false positive match.</param>
        /// <returns>Boolean value indicating if the name already exists.</returns>
        public bool CheckFeedbackCategoryNameExists(string nameToCheck, int? selectedFeedbackCategoryID)
        {
            if (String.IsNullOrWhiteSpace(nameToCheck))
                return false;
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository FeedbackCategoryRep =
                    new DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository(unitOfWork);

                var holder = FeedbackCategoryRep.GetQuery().Where(t => t.Name.Equals(nameToCheck, StringComparison.CurrentCultureIgnoreCase));

                if (selectedFeedbackCategoryID != null)
                    holder = holder.Where(t => t.ID != selectedFeedbackCategoryID.Value);
                return holder.Any();
            }
        }
        #endregion
        #region Add Methods

        /// <summary>
        /// Adds a new FeedbackCategory record to the MenuEHAJobFeedbackCategory Table.
        /// </summary>
        /// <param name="name">The name of the FeedbackCategory being added to the table.</param>
        /// <param name="AttachToVendor">The value indicating whether the site is attached to a vendor.</param>
        /// <returns>The MenuEHAJobFeedbackCategory Object that was created.</returns>
        public ENT.MenuEHAJobFeedbackCategory AddNewFeedbackCategory(string name, bool attachToVendor)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository FeedbackCategoryRep =
                    new DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository(unitOfWork);

                ENT.MenuEHAJobFeedbackCategory returnThis = FeedbackCategoryRep.Add(name, attachToVendor, GetNextListOrder());
                unitOfWork.SaveAllChanges();

                return returnThis;
            }
        }

        #endregion

        #region Update Methods

        /// <summary>
        /// Updates an existing FeedbackCategory record to the MenuDALDEFENFeedbackCategory Table.
        /// </summary>
        /// <param name="FeedbackCategoryID">The ID of the FeedbackCategory to update in the MenuEHAJobFeedbackCategory Table.</param>
        /// <param name="name">The name to rename the existing FeedbackCategory to if it exists.</param>
        /// <param name="status">The status for the FeedbackCategory in the MenuEHAJobFeedbackCategory table.</param>
        /// <param name="AttachToVendor">The value indicating whether the site is attached to a vendor.</param>
        /// <returns>The MenuEHAJobFeedbackCategory object that was updated.</returns>
        public ENT.MenuEHAJobFeedbackCategory UpdateFeedbackCategory(int feedbackCategoryID, string name, bool attachToVendor, bool status, int listOrder)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository FeedbackCategoryRep =
                    new DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository(unitOfWork);

                ENT.MenuEHAJobFeedbackCategory returnThis = FeedbackCategoryRep.Update(feedbackCategoryID, name, status, attachToVendor, listOrder);
                unitOfWork.SaveAllChanges();

                return returnThis;
            }
        }

        private int GetNextListOrder()
        {
            int returnThis;
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository FeedbackCategoryRep =
                    new DAC.Repository.Job.Feedback.MenuFeedbackCategoryRepository(unitOfWork);
                int maxListOrder = FeedbackCategoryRep.GetQuery().Select(t => (int?)t.ListOrder).Max() ?? 0;
                returnThis = (int)(Math.Round((maxListOrder / 10.0)) + 1) * 10;
            }
            return returnThis;
        }

        #endregion

        #endregion

    }
}
