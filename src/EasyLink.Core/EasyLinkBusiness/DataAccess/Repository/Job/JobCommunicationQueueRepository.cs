namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    using System.Linq;
    using UOWPatternLib;
    using EasyLinkBusiness.Models;
    using System;

    public class JobCommunicationQueueRepository : RepositoryMS<DALDEFENJobCommunicationQueue>
    {
        public JobCommunicationQueueRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public DALDEFENJobCommunicationQueue getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<DALDEFENJobCommunicationQueue> GetQueryByID(int id)
        {
            return Context<EasyLinkEntities>().DALDEFENJobCommunicationQueue
                .Where(_i => _i.ID == id).Select(_i => _i);
        }
        
        protected internal DALDEFENJobCommunicationQueue Add(int jobID, int taskID, int userID)
        {
            var newRetry = new DALDEFENJobCommunicationQueue();
            newRetry.JobID = jobID;
            newRetry.CommunicationTaskID = taskID;
            newRetry.IsCompleted = false;
            newRetry.InsertedByID = userID;
            newRetry.InsertedDate = DateTime.Now;
            newRetry.ResultID = 1; // In Progress
            newRetry.Retries = 0;

            //add to job queue
            Context<EasyLinkEntities>().DALDEFENJobCommunicationQueue.Add(newRetry);

            return newRetry; // return the new item
        }

        protected internal DALDEFENJobCommunicationQueue UpdateDetachedQueueCache(DALDEFENJobCommunicationQueue queueItem, string newCache)
        {
            //attach back to dbcontext
            unitOfWork.context<EasyLinkEntities>().DALDEFENJobCommunicationQueue.Attach(queueItem);

            queueItem.ArgumentCache = newCache; // update the cached parameters

            return queueItem;
        }

        protected internal DALDEFENJobCommunicationQueue UpdateDetachedQueueCompleted(DALDEFENJobCommunicationQueue queueItem, string responseData)
        {
            //attach back to dbcontext
            unitOfWork.context<EasyLinkEntities>().DALDEFENJobCommunicationQueue.Attach(queueItem);

            queueItem.ArgumentCache = null; // clear the cache of arguments
            queueItem.IsCompleted = true; // complete it
            queueItem.Response = responseData;
            queueItem.LastResponded = DateTime.Now;
            queueItem.ResultID = 2; // Succeeded

            return queueItem;
        }

        public IQueryable<DALDEFENJobCommunicationQueue> GetQuery()
        {
            return Context<EasyLinkEntities>().DALDEFENJobCommunicationQueue.Select(_i => _i);
        }
    }

}
