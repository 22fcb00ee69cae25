using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using EasyLinkBusiness.Utilities.ExtensionMethods;
using Microsoft.VisualBasic.CompilerServices;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class SystemTaskRepository : RepositoryMS<EHASystemTask>
    {
        #region Class Variables/Properties
        public const string ScheduledExtractTaskLookupKey = "REPORT";

        public const int DefinedProcessingPumpID = 2;
        #endregion

        #region Constructors/Factory Methods
        public SystemTaskRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region Methods
        public override EHASystemTask getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }
        public override IQueryable<EHASystemTask> GetQueryByID(int id)
        {
            return GetQuery().Where(t => t.ID == id);
        }
        #endregion

        #region Internal Methods
        protected internal IQueryable<EHASystemTask> GetQuery()
        {
            return from _t in Context<EasyLinkEntities>().EHASystemTask
                   select _t;
        }
        protected internal IQueryable<EHASystemTask> GetScheduledExtractsQuery()
        {
            return from t in GetQuery()
                   where
                   t.EHASystemTask2 != null && Operators.CompareString(t.EHASystemTask2.LookupKey, ScheduledExtractTaskLookupKey, false) == 0
                   select t;
        }
        #endregion

        #region DTO Methods
        protected internal EHASystemTask EditStatus(int systemTaskID, bool status)
        {
            EHASystemTask task = getEntityByID(systemTaskID);

            if (task != null)
                task.Status = status;

            return task;
        }

        protected internal EHASystemTask AddScheduledExtractTask(string taskName, int insertedByID, string reportParams, string lookupKey)
        {
            var extractParentTaskID = GetScheduledExtractParentTaskQuery().Select(t => t.ID).First();

            if (String.IsNullOrWhiteSpace(taskName))
                throw new NullReferenceException("Name for system task not provided");

            if (taskName.Length > 100)
                throw new InvalidConstraintException("Name for system is too long. (100 chars): " + taskName);

            if (!String.IsNullOrWhiteSpace(lookupKey) && lookupKey.Length > 10)
                throw new InvalidConstraintException("Lookup Key for system is too long. (10 chars): " + lookupKey);


            if (lookupKey != null)
                lookupKey = lookupKey.Trim();

            var newTask = new EHASystemTask();
            newTask.Name = taskName;
            newTask.Status = true;
            newTask.LastModified = DateTime.Now;
            newTask.LastModifiedByID = insertedByID;
            newTask.EHAPumpID = DefinedProcessingPumpID;
            newTask.Parameters = reportParams;
            newTask.ParentID = extractParentTaskID;
            newTask.LookupKey = lookupKey;
            
            newTask.ListOrder = GetScheduledExtractMaxListOrder().GetNextListOrder();
            
            newTask.JobLevelTask = false;

            Context<EasyLinkEntities>().EHASystemTask.Add(newTask);

            return newTask;
        }

        protected internal int? GetScheduledExtractMaxListOrder()
        {
            return GetScheduledExtractsQuery().Select(t => t.ListOrder).Max(t => (int?)t);
        }

        protected internal EHASystemTask Update(int taskID, EHASystemTask task, string taskName, bool status, int updatedByID
            , string taskParams, int listOrder)
        {
            if (task == null)
                task = getEntityByID(taskID);

            if (task == null)
                throw new NullReferenceException("System task could not be found to update for ID " + taskID);

            var dbSet = Context<EasyLinkEntities>().EHASystemTask;
            if (Context<EasyLinkEntities>().Entry(task).State == EntityState.Detached)
                dbSet.Attach(task);

            if (String.IsNullOrWhiteSpace(taskName))
                throw new NullReferenceException("Name for system task not provided");

            if (taskName.Length > 100)
                throw new InvalidConstraintException("Name for system is too long. (100 chars): " + taskName);
            
            //some fields can not be updated for default tasks, like name, so update regardless
            task.Name = taskName;


            task.Status = status;
            task.LastModified = DateTime.Now;
            task.LastModifiedByID = updatedByID;
            task.Parameters = taskParams;
            task.ListOrder = listOrder;


            return task;
        }

        private IQueryable<EHASystemTask> GetScheduledExtractParentTaskQuery()
        {
            return from t in GetQuery()
                   where Operators.CompareString(t.LookupKey, ScheduledExtractTaskLookupKey, false) == 0
                   select t;
        }
        #endregion
    }
}
