using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.ProductSMSConfig
{
    public class ProductSMSConfigJobTypeRepository : RepositoryMS<DALDEFENProductMessageConfigJobType>
    {
        public ProductSMSConfigJobTypeRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public DALDEFENProductMessageConfigJobType getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }

        /// <summary>
        /// Retrieve a Product Message Configuration Job Type by ID
        /// </summary>
        public IQueryable<DALDEFENProductMessageConfigJobType> GetQueryByID(int id)
        {
            return Context<EasyLinkEntities>().DALDEFENProductMessageConfigJobType.Where(_cjt => _cjt.ID == id).Select(_cjt => _cjt);
        }

        protected internal IQueryable<DALDEFENProductMessageConfigJobType> GetQuery()
        {
            return Context<EasyLinkEntities>().DALDEFENProductMessageConfigJobType.Select(_cjt => _cjt);
        }

        protected internal IQueryable<DALDEFENProductMessageConfigJobType> GetQueryByProductMessageConfigID(int productMessageConfigID)
        {
            return Context<EasyLinkEntities>().DALDEFENProductMessageConfigJobType.Where(_cjt => _cjt.ProductMessageConfigID == productMessageConfigID).Select(_cjt => _cjt);
        }

        protected internal IQueryable<DALDEFENProductMessageConfigJobType> GetQueryByConfigIDJobTypeID(int productMessageConfigID, int jobTypeID)
        {
            return Context<EasyLinkEntities>().DALDEFENProductMessageConfigJobType.Where(_cjt => _cjt.ProductMessageConfigID == productMessageConfigID && _cjt.JobTypeID == jobTypeID).Select(_cjt => _cjt);
        }




        /// <summary>
        /// Adds Jobtypes to Product Message Configuration as specified in jobTypeID list
        /// </summary>
        /// <returns>List of newly generated ProductMessageConfigJobType records</returns>
        protected internal List<DALDEFENProductMessageConfigJobType> AddJobTypes(DALDEFENProductMessageConfig messageConfig, List<int> jobTypeIDs)
        {
            if (messageConfig == null) throw new NullReferenceException("Product Message Configuration object not provided to attach job types to");

            List<DALDEFENProductMessageConfigJobType> toReturn = new List<DALDEFENProductMessageConfigJobType>();

            foreach (var jobTypeID in jobTypeIDs)
            {
                DALDEFENProductMessageConfigJobType messageConfigJobType = new DALDEFENProductMessageConfigJobType() { JobTypeID = jobTypeID };
                messageConfig.DALDEFENProductMessageConfigJobType.Add(messageConfigJobType);
                toReturn.Add(messageConfigJobType);
            }

            return toReturn;
        }

        /// <summary>
        /// Removes all jobtypes from Product Message Configuration
        /// </summary>
        /// <returns>Number of records removed</returns>
        protected internal int RemoveAllJobTypes(DALDEFENProductMessageConfig messageConfig)
        {
            if (messageConfig == null) throw new NullReferenceException("Product Message Configuration object not provided to remove all job types from");

            var jobTypeIDs = messageConfig.DALDEFENProductMessageConfigJobType.Select(cjt => cjt.ID).ToList();
            if (jobTypeIDs.Any())
            {
                var jobtypeset = Context<EasyLinkEntities>().DALDEFENProductMessageConfigJobType;
                foreach (int jobTypeID in jobTypeIDs)
                {
                    DALDEFENProductMessageConfigJobType record = new DALDEFENProductMessageConfigJobType() { ID = jobTypeID };
                    jobtypeset.Attach(record);
                    jobtypeset.Remove(record);
                }
            }
            return jobTypeIDs.Count;
        }

        protected internal int RemoveJobTypes(DALDEFENProductMessageConfig messageConfig, List<int> jobTypeIDsToRemove)
        {
            if (messageConfig == null) throw new NullReferenceException("Product Message Configuration object not provided to remove job types from");

            if (jobTypeIDsToRemove == null) return 0;
            if (jobTypeIDsToRemove.Any())
            {
                var jobTypeSet = Context<EasyLinkEntities>().DALDEFENProductMessageConfigJobType;
                List<DALDEFENProductMessageConfigJobType> jobTypesToRemove = messageConfig.DALDEFENProductMessageConfigJobType.Where(cjt => jobTypeIDsToRemove.Contains(cjt.JobTypeID)).ToList();

                jobTypeSet.RemoveRange(jobTypesToRemove);

                return jobTypesToRemove.Count;
            }
            return 0;
        }
    }
}
