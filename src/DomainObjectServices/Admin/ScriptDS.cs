using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Linq.Dynamic.Core;
using Microsoft.VisualBasic.CompilerServices;

using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.EntityServices.Admin;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkGlobals;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class ScriptDS
    {
        #region Fields
        private int? mUserID;
        private int? mSessionID;
        #endregion

        #region Constructors
        public ScriptDS(int? userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }
        #endregion

        #region Receive Methods
        #region GetScript
        public DataTransferBaseJSON GetScript(int ScriptID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ScriptRepository repo = new ScriptRepository(uow);
                IQueryable<EHAScriptWorkflow> dto = repo.GetQueryByID(ScriptID)
                    .Include(x => x.MenuEHAJobType)
                    ;

                var clients = uow.context<EasyLinkEntities>().vw_EHAClientCompany;
                var result = dto.Select(u => new EHAScriptWorkflowDTO
                {
                    ClientCompanyID = (u.ClientCompanyID.HasValue ? u.ClientCompanyID : 0),
                    ClientName = clients.Where(cc => cc.Status == true && cc.ID == u.ClientCompanyID).Select(cc => cc.Name).FirstOrDefault(),
                    Code = u.MenuEHAJobType.Code,
                    ID = u.ID,
                    JobEvent = u.JobEvent.ToString(),
                    JobTypeID = u.JobTypeID,
                    ListOrder = u.MenuEHAJobType.ListOrder,
                    NodeID = (Int32?)u.StartNodeID,
                    RequiresAJob = (u.RequiresJob.HasValue ? u.RequiresJob.Value : true),
                    StartNodeID = (Int32?)u.StartNodeID,
                    Status = u.Status,
                    Title = u.Title,
                    CancelJob = u.CancelJobOnCancelScript
                }).FirstOrDefault();

                if (result == null)
                {
                    var tb = DataTransferBaseJSON.CreateNewTransferBase();
                    tb.Status = false;
                    tb.ErrorMessages.Add("valNotFound", "Script not found");

                    return tb;
                }
                else
                {
                    var tb = DataTransferBaseJSON.CreateNewTransferBase();

                    tb.Data.Add("Script", result);
                    tb.Status = true;

                    return tb;
                }
            }
        }
        #endregion
        #endregion

        #region Save Methods
        #region SaveScript
        public DataTransferBaseJSON SaveScript(int ScriptID, int ClientCompanyID, int? JobTypeID, int EventID, bool Status, bool RequiresAJob, string Title, int UserID, bool CancelJob)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ScriptES es = new ScriptES(uow);

                int result = es.UpdateAdd(ScriptID, ClientCompanyID, JobTypeID, EventID, Status, RequiresAJob, Title, UserID, CancelJob);

                DataTransferBaseJSON tb = DataTransferBaseJSON.CreateNewTransferBase();

                if (result == 0)
                {
                    tb.Status = false;
                    if (ScriptID > 0)
                        tb.ErrorMessages.Add("valNotFound", "Script not found");
                    else
                        tb.ErrorMessages.Add("valNotFound", "Could not add Script");

                    return tb;
                }
                else
                {
                    tb.Data.Add("ScriptID", result);
                    tb.Status = true;

                    return tb;
                }
            }
        }
        #endregion
        #endregion

        #region Grid Data Receive Methods
        #region Script Query, JQGrid
        public JQGridDTO GetScriptListForJQGrid(int pageNum, int pageSize, string sidx, string sord, int clientID, int jobtypeID, int EventID, int statusID, int userID, EasyLinkGlobals.Enums.UserMode mode)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                int start = (pageNum - 1) * pageSize;
                string sort = BuildSortExpression(sidx, sord);
                ScriptRepository repo = new ScriptRepository(uow);

                IQueryable<EHAScriptWorkflow> dto = repo.GetQuery()
                    .Where(wf => (clientID == 0 || (wf.ClientCompanyID.HasValue && wf.ClientCompanyID == clientID))
                        && (jobtypeID == 0 || (wf.JobTypeID.HasValue && wf.JobTypeID == jobtypeID))
                        && (EventID == 0 || (wf.JobEvent == EventID))
                        && (statusID == 2 || wf.Status == (statusID != 0)));
                var events = uow.context<EasyLinkEntities>().MenuEHAJobEvent.Where(je => je.Status == true);
                var activeClients = uow.context<EasyLinkEntities>().vw_EHAClientCompany.Where(cc => cc.Status == true);

                IQueryable<EHAScriptWorkflow> query = dto;
                var result = query.Select(u => new EHAScriptWorkflowDTO
                {
                    ClientCompanyID = (u.ClientCompanyID.HasValue ? u.ClientCompanyID : 0),
                    ClientName = activeClients.Where(cc => cc.ID == u.ClientCompanyID.Value).Select(cc => cc.Name).FirstOrDefault(),
                    Code = u.MenuEHAJobType.Code,
                    ID = u.ID,
                    JobEvent = events.Where(je => je.ID == u.JobEvent).Select(je => je.Name).FirstOrDefault(),
                    JobTypeID = u.JobTypeID,
                    ListOrder = u.MenuEHAJobType.ListOrder,
                    NodeID = u.StartNodeID,
                    RequiresAJob = (u.RequiresJob.HasValue ? u.RequiresJob.Value : true),
                    StartNodeID = u.StartNodeID,
                    Status = u.Status,
                    Title = u.Title
                }).Distinct().OrderBy(sort).Skip(start).Take(pageSize).ToList();

                int totalRecordCount = query.Count();                            // total count in the database query

                List<GridRow> grs = new List<GridRow>();
                foreach (var wf in result)
                {
                    var gr = new List<string>();
                    gr.Add(string.Format("{0}", wf.ID));
                    gr.Add(string.Format("{0}", wf.ClientName));
                    gr.Add(string.Format("{0}", wf.Code));
                    gr.Add(string.Format("{0}", wf.JobEvent));
                    gr.Add(string.Format("{0}", wf.Status));
                    gr.Add(string.Format("{0}", wf.RequiresAJob));
                    gr.Add(string.Format("{0}", wf.Title));
                    gr.Add(string.Format("{0}", "<a href='ScriptStepAdmin.aspx?WorkflowID=" + Conversions.ToString(wf.ID) + "'>" + ((wf.StartNodeID == 0) ? "Add New Step" : " Edit Step") + "</a>"));

                    grs.Add(new GridRow() { id = wf.ID, cell = gr });
                }

                JQGridDTO gDTO = new JQGridDTO();
                gDTO.rows = grs;

                // Tell the jqGrid which page we are on
                gDTO.page = pageNum;

                // Tell the jqGrid how many records we have in the database query
                gDTO.records = totalRecordCount;

                gDTO.total = (int)Math.Round(Math.Truncate(Convert.ToDouble(totalRecordCount + pageSize - 1) / pageSize));     // total pages count


                return gDTO;
            }
        }

        private static string BuildSortExpression(string sidx, string sord)
        {
            System.Reflection.PropertyInfo property = typeof(EHAScriptWorkflowDTO).GetProperty((sidx ?? string.Empty).Trim(), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (property == null)
                throw new ArgumentException("Invalid sort column.", "sidx");
            string direction = (sord ?? string.Empty).Trim();
            if (direction.Length > 0 && !new[] { "asc", "ascending", "desc", "descending" }.Contains(direction, StringComparer.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid sort direction.", "sord");
            return property.Name + " " + direction;
        }
        #endregion

        #region ScriptLauncherGrid Source Data
        public List<ScriptLauncherGridDTO> GetScriptLauncherGridSource(bool? statusFilter, int? clientFilter)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ScriptLauncherRepository repo = new ScriptLauncherRepository(uow);
                IQueryable<EHAScriptLauncher> query = repo.GetQuery()
                    .Include(sl => sl.EHAScriptWorkflow)
                    .Where(sl =>
                        (!statusFilter.HasValue || (sl.Status == statusFilter.Value))
                        && (!clientFilter.HasValue || (sl.ClientCompanyID == clientFilter.Value))
                    );

                ClientCompanyRepository ccRepo = new ClientCompanyRepository(uow);
                List<EasyLinkKVP<int, string>> clients = ccRepo.GetGHRClients();

                List<EHAScriptLauncher> sls = query.ToList();

                return (from _sl in sls
                        join _cc in clients on _sl.ClientCompanyID equals _cc.Key
                        select new { _sl = _sl, _cc = _cc }).OrderByDescending(a => a._sl.Status).ThenBy(a => a._sl.Status).Select(a => new ScriptLauncherGridDTO
                        {
                            ID = a._sl.ID,
                            ClientCompanyName = a._cc.Value,
                            ListOrder = a._sl.ListOrder,
                            Status = a._sl.Status,
                            ProblemDescription = a._sl.ProblemDescription,
                            Workflow = a._sl.EHAScriptWorkflow.Title
                        }).ToList();
            }
        }
        #endregion
        #endregion

        #region Count Functions
        public DataTransferBaseJSON CheckAllowRequiresJob(int ClientID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                DataTransferBaseJSON tb = DataTransferBaseJSON.CreateNewTransferBase();

                ScriptRepository sRepo = new ScriptRepository(uow);

                tb.Data.Add("Allowed", !sRepo.GetQuery().Where(w => w.ClientCompanyID.HasValue && w.ClientCompanyID == ClientID && w.JobEvent == 8 && w.RequiresJob.HasValue && w.RequiresJob == false).Any());
                tb.Status = true;

                return tb;
            }
        }
        #endregion
    }
}
