using System;
using System.Collections.Generic;
using System.Linq;
using DAC = EasyLinkBusiness.DataAccess;
using ENT = EasyLinkBusiness.Models;
using EasyLinkBusiness.EntityServices.Config;
using EasyLinkGlobals;
using EasyLinkBusiness.DTO.Config;
using EasyLinkBusiness.DataAccess.Repository.Config;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class MessagePumpTaskDS
    {
        #region Class Fields

        private int _UserID;
        private int? _SessionID = null;

        #endregion

        #region Constructors

        public MessagePumpTaskDS(int userID, int? sessionID)
        {
            this._UserID = userID;
            this._SessionID = sessionID;
        }

        #endregion

        #region Methods

        #region Get Methods

        public List<EasyLinkKVP<int, string>> GetMessagePumpTasksForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> holder = new List<EasyLinkKVP<int, string>>();

            if (addBlank == true)
                holder.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });

            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                MenuEHACommunicationTaskRepository messagePumpTaskRep =
                    new MenuEHACommunicationTaskRepository(unitOfWork);

                holder.AddRange((from t in messagePumpTaskRep.GetQuery().OrderBy(t=>t.ListOrder)
                                 select new EasyLinkKVP<int, string>
                                 {
                                     Key = t.ID,
                                     Value = "(" + (t.ClientCompanyID.HasValue ? t.ClientCompanyID.Value.ToString() : string.Empty) + ") - " + t.Name,
                                 }).ToList());
            }

            return holder;
        }

        public List<EasyLinkKVP<int, string>> GetJobEventsForMessageTaskDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> holder = new List<EasyLinkKVP<int, string>>();

            if (addBlank == true)
                holder.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });

            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Job.MenuJobEventRepository MenuJobEventRep =
                    new DAC.Repository.Job.MenuJobEventRepository(unitOfWork);

                var jobevent = (from e in MenuJobEventRep.GetQuery().Where(e => e.CommunicationStatus == true).OrderBy(e => e.ListOrder)
                                select new EasyLinkKVP<int, string>
                                {
                                    Key = e.ID,
                                    Value = e.Name,
                                }).ToList();

                holder.AddRange(jobevent);
            }

            return holder;
        }

        public List<EasyLinkKVP<int, string>> GetTaskHandlersForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> holder = new List<EasyLinkKVP<int, string>>();

            if (addBlank == true)
                holder.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });

            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                MenuEHACommunicationTaskHandlerRepository messagePumpTaskHandlerRep =
                    new MenuEHACommunicationTaskHandlerRepository(unitOfWork);

                holder.AddRange((
                    from h in messagePumpTaskHandlerRep.GetQuery().Where(h => h.Status == true)
                    select new EasyLinkKVP<int, string>()
                    {
                        Key = h.ID,
                        Value = h.Name,
                    }).ToList());
            }

            return holder;
        }

        /// <summary>
        /// Gets a message pump task item from the messagePumpTaskID.
        /// </summary>
        /// <param name="messagePumpTaskID">The ID for the task in the MenuEHACommunicationTask Table.</param>
        /// <returns>Config MenuEHACommunicationTask item.</returns>
        public ENT.MenuEHACommunicationTask GetMessagePumkTask(int messagePumpTaskID)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Config.MenuEHACommunicationTaskRepository rep =
                    new DAC.Repository.Config.MenuEHACommunicationTaskRepository(unitOfWork);

                return rep.getEntityByID(messagePumpTaskID);
            }
        }
        #endregion

        #region Update Methods

        public ENT.MenuEHACommunicationTask UpdateMessagePumpTask(int messagePumpTaskID, bool status, int listOrder, string name, bool processInMessagePump, bool startOptimistic,
                   int? clientCompanyID, int jobEventID, int handlerID, int movePessimistic, int startBackoff, int maxRetries)
        {
            using (DAC.UnitOfWorkMC unitOfWork = new DAC.UnitOfWorkMC())
            {
                DAC.Repository.Config.MenuEHACommunicationTaskRepository rep =
                    new DAC.Repository.Config.MenuEHACommunicationTaskRepository(unitOfWork);

                ENT.MenuEHACommunicationTask returnThis = rep.Update(messagePumpTaskID, status, listOrder, name, processInMessagePump, startOptimistic, clientCompanyID, jobEventID, handlerID, movePessimistic, startBackoff, maxRetries);
                unitOfWork.SaveAllChanges();

                return returnThis;
            }
        }

        #endregion

        #region Validation Methods

        public MessagePumpTaskDTO ValidateMessagePumpTask(string name, int? clientCompanyID, int jobEventID, int handlerID, int movePessimistic, int startBackoff, int maxRetries)
        {
            MessagePumpTaskDTO MessagePumpTaskDTO = new MessagePumpTaskDTO();

            if (String.IsNullOrWhiteSpace(name))
            {
                MessagePumpTaskDTO.IsValid = false;
                MessagePumpTaskDTO.BadName = true;
            }

            if (clientCompanyID.HasValue)
            {
                if (clientCompanyID.Value < 1)
                {
                    MessagePumpTaskDTO.IsValid = false;
                    MessagePumpTaskDTO.BadClientID = true;
                }
            }

            if (jobEventID < 1)
            {
                MessagePumpTaskDTO.IsValid = false;
                MessagePumpTaskDTO.BadJobEventID = true;
            }

            if (handlerID < 1)
            {
                MessagePumpTaskDTO.IsValid = false;
                MessagePumpTaskDTO.BadHandlerID = true;
            }

            if (movePessimistic < 1)
            {
                MessagePumpTaskDTO.IsValid = false;
                MessagePumpTaskDTO.BadPessimisticThreshold = true;
            }

            if (startBackoff < 1)
            {
                MessagePumpTaskDTO.IsValid = false;
                MessagePumpTaskDTO.BadBackoffThreshold = true;
            }

            if (maxRetries < 1)
            {
                MessagePumpTaskDTO.IsValid = false;
                MessagePumpTaskDTO.BadMaxRetries = true;
            }
            
            return MessagePumpTaskDTO;
        }
        #endregion

        #endregion


    }
}
