using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using UOWPatternLib;
using EasyLinkGlobals;
using EasyLinkBusiness.Models;
using System.Data.Entity;
using EasyLinkBusiness.Utilities;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class SystemHealthRepository : RepositoryMS<EHASystemHealth>
    {
        #region Class Variables/Properties
        #endregion

        #region Constructors/Factory Methods
        public SystemHealthRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region Methods
        public override EHASystemHealth getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }
        public override IQueryable<EHASystemHealth> GetQueryByID(int id)
        {
            return GetQuery().Where(h => h.ID == id);
        }
        public Enums.SystemHealthStatus GetOverallSystemStatus()
        {
            //check for any errors
            var query = GetQuery().Where(h => h.StatusID != (int)Enums.SystemHealthStatus.Good);
            if (query.Any())
            {
                //if there are errors, check for any 'critical' status
                var query2 = GetQuery().Where(h => h.StatusID == (int)Enums.SystemHealthStatus.Critical);
                if (query2.Any())
                    return Enums.SystemHealthStatus.Critical;
                else
                    return Enums.SystemHealthStatus.Error;
            }
            else
            {
                //Check for any old timestamps
                var dt = DateTime.Now.AddMinutes(-7); //last processing pump cycle must be less than 5 minutes.  add additional 2 minutes alway for processing time
                var query3 = GetQueryByID((int)Enums.SystemHealthType.ProcessingPump).Where(h => h.CheckedTimestamp > dt);
                if (query3.Any())
                {
                    //status is good, no warnings or errors
                    return Enums.SystemHealthStatus.Good;
                }
                else
                    return Enums.SystemHealthStatus.Warning;
            }
        }
        #endregion

        #region Internal Methods
        protected internal IQueryable<EHASystemHealth> GetQuery()
        {
            return from _h in Context<EasyLinkEntities>().EHASystemHealth
                   select _h;
        }
        #endregion

        #region DTO Methods
        #endregion
    }
}
