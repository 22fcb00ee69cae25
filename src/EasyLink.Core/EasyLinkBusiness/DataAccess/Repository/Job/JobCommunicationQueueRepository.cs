namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;
    using System;

    public class JobCommunicationQueueRepository : RepositoryMS<EHAJobCommunicationQueue>
    {
        public JobCommunicationQueueRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAJobCommunicationQueue getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAJobCommunicationQueue> GetQueryByID(int id)
        {
            return Context<EasyLinkEntities>().EHAJobCommunicationQueue
                .Where(_i => _i.ID == id).Select(_i => _i);
        }
        
        protected internal EHAJobCommunicationQueue Add(int jobID, int taskID, int userID)
        {
            var newRetry = new EHAJobCommunicationQueue();
            newRetry.JobID = jobID;
            newRetry.CommunicationTaskID = taskID;
            newRetry.IsCompleted = false;
            newRetry.InsertedByID = userID;
            newRetry.InsertedDate = DateTime.Now;
            newRetry.ResultID = 1; // In Progress
            newRetry.Retries = 0;

            //add to job queue
            Context<EasyLinkEntities>().EHAJobCommunicationQueue.Add(newRetry);

            return newRetry; // return the new item
        }

        protected internal EHAJobCommunicationQueue UpdateDetachedQueueCache(EHAJobCommunicationQueue queueItem, string newCache)
        {
            //attach back to dbcontext
            unitOfWork.context<EasyLinkEntities>().EHAJobCommunicationQueue.Attach(queueItem);

            queueItem.ArgumentCache = newCache; // update the cached parameters

            return queueItem;
        }

        protected internal EHAJobCommunicationQueue UpdateDetachedQueueCompleted(EHAJobCommunicationQueue queueItem, string responseData)
        {
            //attach back to dbcontext
            unitOfWork.context<EasyLinkEntities>().EHAJobCommunicationQueue.Attach(queueItem);

            queueItem.ArgumentCache = null; // clear the cache of arguments
            queueItem.IsCompleted = true; // complete it
            queueItem.Response = responseData;
            queueItem.LastResponded = DateTime.Now;
            queueItem.ResultID = 2; // Succeeded

            return queueItem;
        }

        public IQueryable<EHAJobCommunicationQueue> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAJobCommunicationQueue.Select(_i => _i);
        }
    }

}
