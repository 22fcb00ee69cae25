using System;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.Models;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess.Repository.Admin;

namespace EasyLinkBusiness.EntityServices.Admin
{
    public class ScriptES : EntityServiceMC<EHAScriptWorkflow>
    {
        public ScriptES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public int UpdateAdd(int ScriptID,
                             int ClientCompanyID,
                             int? JobTypeID,
                             int EventID,
                             bool Status,
                             bool RequiresAJob,
                             string Title,
                             int UserID,
                             bool cancelJob)
        {
            EHAScriptWorkflow script;

            if (ScriptID > 0)
            {
                var _scriptRepository = new ScriptRepository(this.unitOfWork);
                script = _scriptRepository.GetEntityByID(ScriptID);
                if (script == null) throw new System.Exception("Error in UpdateAdd: Can't find EHAScriptWorkflow item with an ID of " + ScriptID);
            }
            else
            {
                script = new EHAScriptWorkflow();
                script.InsertedByID = UserID;
                script.InsertedDate = DateTime.Now;

                this.unitOfWork.context<EasyLinkEntities>().EHAScriptWorkflow.Add(script);
            }

            script.ClientCompanyID = ClientCompanyID;
            script.JobEvent = EventID;
            script.JobTypeID = JobTypeID;
            script.RequiresJob = RequiresAJob;
            script.Status = Status;
            script.Title = Title;

            if (script.JobEvent == 8)
            {
                if (RequiresAJob)
                {
                    script.CancelJobOnCancelScript = cancelJob;
                } else
                {
                    script.CancelJobOnCancelScript = false;
                }
            } else
            {
                script.CancelJobOnCancelScript = false;
            }

            this.unitOfWork.save(true, true);
            return script.ID;
        }
    }
}
