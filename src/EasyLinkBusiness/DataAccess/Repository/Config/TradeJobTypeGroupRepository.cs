using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class TradeJobTypeGroupRepository : RepositoryMS<EHATradeJobTypeGroup>
    {
        public TradeJobTypeGroupRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        public override EHATradeJobTypeGroup getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }
        
        public override IQueryable<EHATradeJobTypeGroup> GetQueryByID(int id)
        {
            return GetQuery().Where(t => t.ID == id);
        }

        protected internal IQueryable<EHATradeJobTypeGroup> GetQuery()
        {
            return Context <EasyLinkEntities>().EHATradeJobTypeGroup.Select(_t => _t);
        }

        protected internal IQueryable<EHATradeJobTypeGroup> GetQueryByTradeID(int tradeID)
        {
            return GetQuery().Where(t => t.TradeID == tradeID);
        }

        protected internal IQueryable<EHATradeJobTypeGroup> GetQueryByJobTypeGroupID(int jobTypeGroupID)
        {
            return GetQuery().Where(t => t.JobTypeGroupID == jobTypeGroupID);
        }

        protected internal IQueryable<EHATradeJobTypeGroup> GetQueryByJobTypeGroupIDList(List<int> JobTypeGroupIDs)
        {
            return GetQuery().Where(t => JobTypeGroupIDs.Contains(t.JobTypeGroupID));
        }

        protected internal List<EHATradeJobTypeGroup> Merge(int tradeID, int insertedByID,List<int> jobTypeGroupIDs)
        {            
            List<EHATradeJobTypeGroup> existingItems = GetQueryByTradeID(tradeID).ToList();
            List<int> existingJobTypeGroupIDs = existingItems.Select(t => t.JobTypeGroupID).Distinct().ToList();
            List<int> itemsToDelete = existingJobTypeGroupIDs.Except(jobTypeGroupIDs).ToList();
            List<int> itemsToAdd = jobTypeGroupIDs.Except(existingJobTypeGroupIDs).ToList();
            
            List<EHATradeJobTypeGroup> itemsToRemove = existingItems.Where(t => itemsToDelete.Contains(t.JobTypeGroupID)).ToList();            
            
            existingItems = new List<EHATradeJobTypeGroup>();

            if (itemsToRemove.Any())
                existingItems.AddRange(Delete(itemsToRemove));

            if (itemsToAdd.Any())
                existingItems.AddRange(Add(tradeID, itemsToAdd, insertedByID));

            return existingItems;
        }

        private List<EHATradeJobTypeGroup> Delete(List<EHATradeJobTypeGroup> items)
        {
            unitOfWork.context<EasyLinkEntities>().EHATradeJobTypeGroup.RemoveRange(items);
            return items;
        }

        private List<EHATradeJobTypeGroup> Add(int tradeID, List<int> jobTypeGroupIDs, int insertedByID)
        {
            List<EHATradeJobTypeGroup> result = new List<EHATradeJobTypeGroup>();
            DateTime now = DateTime.Now;

            foreach (int iter in jobTypeGroupIDs)
            {
                result.Add(new EHATradeJobTypeGroup
                {
                    JobTypeGroupID = iter,
                    TradeID = tradeID,
                    InsertedByID = insertedByID,
                    InsertedDate = now
                });
            }
            
            unitOfWork.context<EasyLinkEntities>().EHATradeJobTypeGroup.AddRange(result);
            return result;
        }
    }
}
