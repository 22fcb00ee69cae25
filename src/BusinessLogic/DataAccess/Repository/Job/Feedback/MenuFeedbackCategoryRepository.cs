using EasyLinkBusiness.Models;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Job.Feedback
{
    public class MenuFeedbackCategoryRepository : RepositoryMS<MenuEHAJobFeedbackCategory>
    {
        public MenuFeedbackCategoryRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region queries
        #region IAddress Interface
        public override MenuEHAJobFeedbackCategory getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<MenuEHAJobFeedbackCategory> GetQueryByID(int id)
        {
            var query = GetQuery().Where(c => c.ID == id);
            return query;
        }
        #endregion

        //headers
        protected internal IQueryable<MenuEHAJobFeedbackCategory> GetQuery()
        {
            return ((from _c in Context<EasyLinkEntities>().MenuEHAJobFeedbackCategory
                     select _c));
        }
        #endregion

        //child methods
        protected internal IQueryable<MenuEHAJobFeedbackCategory> GetQueryByActive()
        {
            return (GetQuery().Where(c => c.Status));
        }

        //add/update
        protected internal MenuEHAJobFeedbackCategory Add(string name, bool attachToVendor, int listOrder)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new NullReferenceException("Name field does not have a value");

            if (name.Length > 50)
                throw new InvalidConstraintException("Name is too long: " + name.Length);

            var category = new MenuEHAJobFeedbackCategory();
            category.Name = name;
            category.Status = true;
            category.ListOrder = listOrder;
            category.AttachToVendor = attachToVendor;

            unitOfWork.context<EasyLinkEntities>().MenuEHAJobFeedbackCategory.Add(category);

            return category;
        }

        protected internal MenuEHAJobFeedbackCategory Update(int feedbackCategoryID, string name, bool status, bool attachToVendor, int listOrder)
        {
            var category = getEntityByID(feedbackCategoryID);

            if (category == null)
                throw new NullReferenceException("Could not find Feedback Category for ID: " + feedbackCategoryID);

            if (string.IsNullOrWhiteSpace(name))
                throw new NullReferenceException("Name field does not have a value");

            if (name.Length > 50)
                throw new InvalidConstraintException("Name is too long: " + name.Length);

            category.ListOrder = listOrder;
            category.Name = name;
            category.Status = status;
            category.AttachToVendor = attachToVendor;

            return category;
        }
    }
}
