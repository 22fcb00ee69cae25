using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.ProductSMSConfig
{
    public class ProductSMSConfigJobTypeRepository : RepositoryMS<EHAProductMessageConfigJobType>
    {
        public ProductSMSConfigJobTypeRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public EHAProductMessageConfigJobType getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }

        /// <summary>
        /// Retrieve a Product Message Configuration Job Type by ID
        /// </summary>
        public IQueryable<EHAProductMessageConfigJobType> GetQueryByID(int id)
        {
            return Context<EasyLinkEntities>().EHAProductMessageConfigJobType.Where(_cjt => _cjt.ID == id).Select(_cjt => _cjt);
        }

        protected internal IQueryable<EHAProductMessageConfigJobType> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAProductMessageConfigJobType.Select(_cjt => _cjt);
        }

        protected internal IQueryable<EHAProductMessageConfigJobType> GetQueryByProductMessageConfigID(int productMessageConfigID)
        {
            return Context<EasyLinkEntities>().EHAProductMessageConfigJobType.Where(_cjt => _cjt.ProductMessageConfigID == productMessageConfigID).Select(_cjt => _cjt);
        }

        protected internal IQueryable<EHAProductMessageConfigJobType> GetQueryByConfigIDJobTypeID(int productMessageConfigID, int jobTypeID)
        {
            return Context<EasyLinkEntities>().EHAProductMessageConfigJobType.Where(_cjt => _cjt.ProductMessageConfigID == productMessageConfigID && _cjt.JobTypeID == jobTypeID).Select(_cjt => _cjt);
        }




        /// <summary>
        /// Adds Jobtypes to Product Message Configuration as specified in jobTypeID list
        /// </summary>
        /// <returns>List of newly generated ProductMessageConfigJobType records</returns>
        protected internal List<EHAProductMessageConfigJobType> AddJobTypes(EHAProductMessageConfig messageConfig, List<int> jobTypeIDs)
        {
            if (messageConfig == null) throw new NullReferenceException("Product Message Configuration object not provided to attach job types to");

            List<EHAProductMessageConfigJobType> toReturn = new List<EHAProductMessageConfigJobType>();

            foreach (var jobTypeID in jobTypeIDs)
            {
                EHAProductMessageConfigJobType messageConfigJobType = new EHAProductMessageConfigJobType() { JobTypeID = jobTypeID };
                messageConfig.EHAProductMessageConfigJobType.Add(messageConfigJobType);
                toReturn.Add(messageConfigJobType);
            }

            return toReturn;
        }

        /// <summary>
        /// Removes all jobtypes from Product Message Configuration
        /// </summary>
        /// <returns>Number of records removed</returns>
        protected internal int RemoveAllJobTypes(EHAProductMessageConfig messageConfig)
        {
            if (messageConfig == null) throw new NullReferenceException("Product Message Configuration object not provided to remove all job types from");

            var jobTypeIDs = messageConfig.EHAProductMessageConfigJobType.Select(cjt => cjt.ID).ToList();
            if (jobTypeIDs.Any())
            {
                var jobtypeset = Context<EasyLinkEntities>().EHAProductMessageConfigJobType;
                foreach (int jobTypeID in jobTypeIDs)
                {
                    EHAProductMessageConfigJobType record = jobtypeset.Local.FirstOrDefault(cjt => cjt.ID == jobTypeID) ?? jobtypeset.Attach(new EHAProductMessageConfigJobType() { ID = jobTypeID });
                    jobtypeset.Remove(record);
                }
            }
            return jobTypeIDs.Count;
        }

        protected internal int RemoveJobTypes(EHAProductMessageConfig messageConfig, List<int> jobTypeIDsToRemove)
        {
            if (messageConfig == null) throw new NullReferenceException("Product Message Configuration object not provided to remove job types from");

            if (jobTypeIDsToRemove == null) return 0;
            if (jobTypeIDsToRemove.Any())
            {
                var jobTypeSet = Context<EasyLinkEntities>().EHAProductMessageConfigJobType;
                List<EHAProductMessageConfigJobType> jobTypesToRemove = messageConfig.EHAProductMessageConfigJobType.Where(cjt => jobTypeIDsToRemove.Contains(cjt.JobTypeID)).ToList();

                jobTypeSet.RemoveRange(jobTypesToRemove);

                return jobTypesToRemove.Count;
            }
            return 0;
        }
    }
}
