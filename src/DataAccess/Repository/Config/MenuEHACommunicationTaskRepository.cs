using UOWPatternLib;

using System;
using System.Linq;

using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class MenuEHACommunicationTaskRepository
        :RepositoryMS<MenuEHACommunicationTask>
    {
        #region Construtor 
        public MenuEHACommunicationTaskRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion Construtor 

        #region Data Access Methods 
        public MenuEHACommunicationTask getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }
        public IQueryable<MenuEHACommunicationTask> GetQueryByID(int id)
        {
            return GetQuery()
                .Where(c => c.ID == id);
        }

        #endregion Data Access Methods

        #region Helper Methods 
        protected internal IQueryable<MenuEHACommunicationTask> GetQuery()
        {
            return from _c in Context<EasyLinkEntities>().MenuEHACommunicationTask select _c;
        }
        #endregion Helper Methods 

        #region Business Methods 
        protected internal MenuEHACommunicationTask Update(int messagePumpTaskID, bool status, int listOrder, string name, bool processInMessagePump, bool startOptimistic, int? clientCompanyID, int jobEventID, int handlerID, int movePessimistic, int startBackoff, int maxRetries)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new NullReferenceException("Name is not valid to save");
            if (name.Length > 50)
                name = name.Substring(0, 50);

            MenuEHACommunicationTask entity = getEntityByID(messagePumpTaskID);
            if (entity == null) throw new NullReferenceException("Job Communcation Task not found for ID " + messagePumpTaskID);

            entity.ClientCompanyID = clientCompanyID;
            entity.ExponentialBackoffThreshold = startBackoff;
            entity.HandlerID = handlerID;
            entity.JobEventID = jobEventID;
            entity.ListOrder = listOrder;
            entity.MaximumRetries = maxRetries;
            entity.MovePessimisticThreshold = movePessimistic;
            entity.Name = name;
            entity.ProcessInMessagePump = processInMessagePump;
            entity.StartOptimistic = startOptimistic;
            entity.Status = status;

            return entity;
        }
        #endregion Business Methods 

    }
}
