using System;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.CRMData;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.Admin
{
    public class JobTypeGroupClientProductES : EntityServiceMC<JobTypeGroupClientProduct>
    {
        public JobTypeGroupClientProductES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public JobTypeGroupClientProduct AddNew(int JobTypeGroupID,
                                                int ClientSubscriptionProductID,
                                                int UserID)
        {
            var _jobTypeGroupClientProduct = new JobTypeGroupClientProduct();

            _jobTypeGroupClientProduct.JobTypeGroupID = JobTypeGroupID;
            _jobTypeGroupClientProduct.ClientSubscriptionProductID = ClientSubscriptionProductID;
            _jobTypeGroupClientProduct.IsDeleted = false;
            _jobTypeGroupClientProduct.InsertedByID = UserID;
            _jobTypeGroupClientProduct.InsertedDate = System.DateTime.Now;

            this.unitOfWork.context<EasyBuildClientEntities>().JobTypeGroupClientProduct.Add(_jobTypeGroupClientProduct);

            return _jobTypeGroupClientProduct;
        }

        public JobTypeGroupClientProduct Update(int JobTypeGroupID,
                                                int ClientSubscriptionProductID,
                                                bool IsDeleted,
                                                int UserID)
        {
            var _jobTypeGroupClientProduct = GetJobTypeGroupClientSubscriptionProduct(JobTypeGroupID, ClientSubscriptionProductID);

            if (_jobTypeGroupClientProduct == null)
                throw new EasyLinkException("Could not find Job Type Group for ID: " + JobTypeGroupID.ToString() + " and ClientSubscriptionProduct for ID: " + ClientSubscriptionProductID.ToString());

            _jobTypeGroupClientProduct.JobTypeGroupID = JobTypeGroupID;
            _jobTypeGroupClientProduct.ClientSubscriptionProductID = ClientSubscriptionProductID;
            _jobTypeGroupClientProduct.IsDeleted = IsDeleted;
            _jobTypeGroupClientProduct.InsertedByID = UserID;
            _jobTypeGroupClientProduct.InsertedDate = System.DateTime.Now;

            return _jobTypeGroupClientProduct;
        }

        private JobTypeGroupClientProduct GetJobTypeGroupClientSubscriptionProduct(int JobTypeGroupID, int ClientSubscriptionProductID)
        {
            var _jobTypeGroupClientSubscriptionProductRepository = new JobTypeGroupClientProductRepository(this.unitOfWork);
            var _jobTypeGroupClientSubscriptionProduct = _jobTypeGroupClientSubscriptionProductRepository.GetQueryByJobTypeGroupAndClientSubscriptionProduct(JobTypeGroupID, ClientSubscriptionProductID);

            return _jobTypeGroupClientSubscriptionProduct;
        }

    }
}
