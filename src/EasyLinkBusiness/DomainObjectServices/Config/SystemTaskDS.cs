using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Transactions;
using IsolationLevel = System.Transactions.IsolationLevel;
using System.Data.Entity.Core.Objects;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.EntityServices.Config;
using EasyLinkBusiness.DomainObjectServices.Config;
using EasyLinkBusiness.DTO.Config;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class SystemTaskDS
    {
        #region Properties

        private int? mUserID;
        private int? mSessionID;

        #endregion

        #region Constructors

        public SystemTaskDS(int? userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        #endregion

        #region Public functions

        public List<EasyLinkKVP<int, string>> GetSystemTasksForDDL(bool includeReportTasks)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                SystemTaskRepository repo = new SystemTaskRepository(uow);

                var SystemTasks = repo.GetQuery();

                //remove report tasks if needed
                if (!includeReportTasks)
                {
                    SystemTasks = SystemTasks.Where(t => !t.ParentID.HasValue);
                }

                //sort by Pump and order
                List<EasyLinkKVP<int, string>> data = SystemTasks.OrderBy(t => t.EHAPumpID).ThenBy(t => t.ListOrder).Select(t => new EasyLinkKVP<int, string>
                {
                    Key = t.ID,
                    Value = t.Name
                })
                .ToList();

                return data;
            }
        }

        public EHASystemTask GetSystemTask(int systemTaskID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                SystemTaskRepository repo = new SystemTaskRepository(uow);

                EHASystemTask task = repo.getEntityByID(systemTaskID);

                return task;

            }
        }

        public EHASystemTask SaveSystemtaskStatus(int systemTaskID, bool status)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                SystemTaskRepository repo = new SystemTaskRepository(uow);

                EHASystemTask response = repo.EditStatus(systemTaskID, status);

                uow.SaveAllChanges();
                return response;
            }
        }

        #endregion
    }
}
