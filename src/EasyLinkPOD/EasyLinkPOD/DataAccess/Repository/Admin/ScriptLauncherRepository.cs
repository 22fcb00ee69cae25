using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.Admin;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class ScriptLauncherRepository : RepositoryMS<EHAScriptLauncher>
    {
        public ScriptLauncherRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAScriptLauncher getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAScriptLauncher> GetQueryByID(int id)
        {
            return GetQuery().Where(sl => sl.ID == id);
        }

        public IQueryable<EHAScriptLauncher> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAScriptLauncher.Select(_sl => _sl);
        }

        protected internal List<ScriptLauncherUIDTO> GetLaunchersForUI(int clientCompanyID, int? clientProductID)
        {
            var companyLaunchers = GetQuery().Where(sl => sl.Status && sl.ClientCompanyID == clientCompanyID);

            var nonProductBasedLaunchers = companyLaunchers.Where(sl => sl.ClientProductID == null)
                .Select(sl => new ScriptLauncherUIDTO()
                {
                    WorkflowID = sl.WorkflowID,
                    ProblemDescription = sl.ProblemDescription
                });

            var launchers = nonProductBasedLaunchers.ToList();

            if (clientProductID.HasValue)
            {
                var productBasedLaunchers = companyLaunchers.Where(sl => sl.ClientProductID != null && sl.ClientProductID.Value == clientProductID.Value);
                launchers.AddRange(productBasedLaunchers.Select(sl => new ScriptLauncherUIDTO()
                {
                    WorkflowID = sl.WorkflowID,
                    ProblemDescription = sl.ProblemDescription
                }).ToList());
            }

            return launchers;
        }

        public EHAScriptLauncher Add(int clientCompanyID, int userID, string problemDescription,
            int workflowID, int? clientProductID, int listOrder)
        {
            EHAScriptLauncher newItem = new EHAScriptLauncher();
            newItem.ListOrder = listOrder;
            newItem.InsertedByID = userID;
            newItem.InsertedDate = DateTime.Now;
            newItem.ProblemDescription = Strings.Left(problemDescription, 100);
            newItem.Status = true;
            newItem.WorkflowID = workflowID;
            newItem.ClientCompanyID = clientCompanyID;
            newItem.ClientProductID = clientProductID;
            unitOfWork.context<EasyLinkEntities>().EHAScriptLauncher.Add(newItem);

            return newItem;
        }

        public EHAScriptLauncher Update(int scriptLauncherID, int clientCompanyID, string problemDescription,
            int workflowID, int? clientProductID, int listOrder, bool status)
        {
            EHAScriptLauncher scriptLauncher = getEntityByID(scriptLauncherID);

            if (scriptLauncher == null)
            {
                throw new NullReferenceException("Script Launcher not found for ID : " + scriptLauncherID.ToString());
            }
            else
            {
                scriptLauncher.ListOrder = listOrder;
                scriptLauncher.ProblemDescription = Strings.Left(problemDescription, 100);
                scriptLauncher.Status = status;
                scriptLauncher.WorkflowID = workflowID;
                scriptLauncher.ClientCompanyID = clientCompanyID;
                scriptLauncher.ClientProductID = clientProductID;
            }
            return scriptLauncher;
        }
    }
}
