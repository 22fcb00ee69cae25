using System;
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
    public class SystemHealthDS
    {
        #region Properties

        private int mUserID;
        private int? mSessionID;

        #endregion

        #region Constructors

        public SystemHealthDS(int userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        #endregion

        #region Public functions

        public EHASystemHealth GetAdvisory()
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                SystemHealthRepository repo = new SystemHealthRepository(uow);
                //the advisory has an ID of 7
                return repo.getEntityByID(7);

            }
        }

        public EHASystemHealth SaveAdvisory(SystemHealthStatus statusID, string Description, string OutageDesc)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                SystemHealthES es = new SystemHealthES(uow);

                EHASystemHealth r = es.UpdateAdvisory(statusID, Description, OutageDesc);

                uow.SaveAllChanges();
                return r;
            }
        }

        public List<EHASystemHealth> GetSystemHealthDetails(bool returnRaw)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                SystemHealthRepository repo = new SystemHealthRepository(uow);

                //gets all the rows from the database and sort them by the list order column
                List<EHASystemHealth> statuses = repo.GetQuery().OrderBy(h => h.ListOrder).ToList();

                // only run this check for the front end user, and not for when it's run
                // from EHA-R IMPORT MODULE, because if this is running, EHA-R is validated online
                if (returnRaw == false)
                {
                    //get the row that relates to EasyLink Refresh and check whether it is online
                    EHASystemHealth systemRow = statuses.Where(_s => _s.ID == 3).Select(_s => _s).FirstOrDefault();
                    if (systemRow != null)
                    {
                        //if the timestamp is more than 7 minutes ago, set it offline
                        DateTime timestamp = DateTime.Now.AddMinutes(-7);
                        if (DateTime.Compare(systemRow.CheckedTimestamp, timestamp) < 0)
                        {
                            systemRow.StatusID = 2;
                            //set the outage description
                            systemRow.OutageDesc = "EasyLink Refresh has not updated within the prescribed timeframe. It is likely offline.";
                        }
                    }

                }

                return statuses;

            }
        }

        public SystemHealthDTO GetSystemHealthDetailsDTO()
        {
            SystemHealthDTO statuses = new SystemHealthDTO
            {
                SystemHealthDetails = GetSystemHealthDetails(false)
            };

            return statuses;
        }

        public List<EHASystemHealth> UpdateHealthAfterRun(List<EHASystemHealth> onlineSystems, List<EHASystemHealth> offlineSystems)
        {
            List<EHASystemHealth> systems = new List<EHASystemHealth>();
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                SystemHealthES es = new SystemHealthES(uow);
                if (onlineSystems != null)
                {
                    foreach (EHASystemHealth s in onlineSystems)
                    {
                        systems.Add(es.UpdateSuccess(s.ID, s));
                    }
                }
                if (offlineSystems != null)
                {
                    foreach (EHASystemHealth s in offlineSystems)
                    {
                        systems.Add(es.UpdateFailure(s.ID, s, s.OutageDesc));
                    }
                }

                uow.SaveAllChanges();

            }
            return systems;
        }

        #endregion
    }
}
