using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class ScriptRepository : RepositoryMS<EHAScriptWorkflow>
    {
        public ScriptRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAScriptWorkflow GetEntityByID(int ID)
        {
            return GetQueryByID(ID).FirstOrDefault();
        }

        /// <summary>
        /// Returns a query for the given table
        /// </summary>
        /// <param name="id">Primary key</param>
        public IQueryable<EHAScriptWorkflow> GetQueryByID(int id)
        {
            return GetQuery().Where(wf => wf.ID == id);
        }

        [Obsolete("This method is obsolete. Use GetQuery() instead")]
        public IQueryable<EHAScriptWorkflow> GetAll()
        {
            return Context<EasyLinkEntities>().EHAScriptWorkflow.Select(_u => _u).AsQueryable();
        }

        public List<EasyLinkKVP<int, string>> GetScriptsByClientForDDL(int clientCompanyID)
        {
            return Context<EasyLinkEntities>().EHAScriptWorkflow.Where(_wf => _wf.ClientCompanyID.HasValue && _wf.ClientCompanyID.Value == clientCompanyID && _wf.Status == true)
                .Select(_wf => new EasyLinkKVP<int, string>()
                {
                    Key = _wf.ID,
                    Value = _wf.Title
                }).ToList();
        }

        public List<EasyLinkKVP<int, string>> GetJobRequiredScriptsByClientForDDL(int clientCompanyID)
        {
            return Context<EasyLinkEntities>().EHAScriptWorkflow.Where(_wf => _wf.ClientCompanyID.HasValue && _wf.ClientCompanyID.Value == clientCompanyID && _wf.Status == true && _wf.RequiresJob.HasValue && _wf.RequiresJob.Value == true)
                .Select(_wf => new EasyLinkKVP<int, string>()
                {
                    Key = _wf.ID,
                    Value = _wf.Title
                }).ToList();
        }

        protected internal IQueryable<EHAScriptWorkflow> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAScriptWorkflow.Select(_w => _w);
        }

        protected internal IQueryable<EHAScriptWorkflow> GetJobLessQueryByClientEvent(int clientCompanyID, JobEvents scriptEvent)
        {
            return GetQuery().Where(wf => wf.Status == true && wf.RequiresJob.HasValue && wf.RequiresJob.Value == false && wf.ClientCompanyID.HasValue && wf.ClientCompanyID.Value == clientCompanyID && wf.JobEvent == (int)scriptEvent);
        }
    }
}
