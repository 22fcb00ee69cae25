using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.EntityServices.Admin;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class InvoiceRuleDS
    {
        #region Constructure
        private int? mSession;
        private int? mUser;


        public InvoiceRuleDS(int? userID, int? sessionID)
        {
            mSession = sessionID;
            mUser = userID;
        }
        #endregion


        #region Search

        public JQGridDTO GetInvoiceRuleListForJQGrid(int pageNum, int pageSize, string sidx, string sord, string statusFilter)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var mobjJobInvoiceRuleRepository = new JobInvoiceRuleRepository(uow);

                // "2" means all statuses
                bool status = statusFilter != "2" && Conversions.ToBoolean(statusFilter);
                var rules = mobjJobInvoiceRuleRepository.GetQueryAll(null, true)
                    .Where(x => statusFilter == "2" || x.Status == status);
                var clients = uow.context<EasyLinkEntities>().vw_EHAClientCompany.Where(cc => cc.Status == true);

                //< Result
                var results = rules.Select(u => new EHAInvoiceRuleDTO
                               {
                                   ClientCompanyID = u.ClientCompanyID,
                                   ClientName = (from cc in clients where cc.ID == u.ClientCompanyID.Value select cc.Name)
                                                      .FirstOrDefault(),
                                   AlreadyDone = u.AlreadyDone,
                                   AmountGT = (int?)u.AmountGT,
                                   AmountLT = (int?)u.AmountLT,
                                   ID = u.ID,
                                   JobSheetUploaded = u.JobSheetUploaded,
                                   Status = u.Status
                               }).Distinct()
                                    .OrderBy(sidx + " " + sord, new object[] { })
                                    .Skip((pageNum - 1) * pageSize)
                                    .Take(pageSize)
                                    .ToList();

                int totalRecords = rules.Count();
                //>

                //< Generate View
                var gridRows = new List<GridRow>();
                foreach (var result in results)
                {
                    var cells = new List<string>();

                    cells.Add(string.Format("{0}", result.ID));
                    cells.Add(string.Format("{0}",
                                         result.ClientName == null ? "Default Rule" : result.ClientName));
                    cells.Add(string.Format("{0}",
                                         result.AlreadyDone.HasValue
                                                ? (result.AlreadyDone.Value ? "Yes" : "No") : ""));
                    cells.Add(string.Format("{0}",
                                         result.AmountGT.HasValue
                                                ? Strings.FormatCurrency(result.AmountGT.Value, -1, TriState.UseDefault,
                                                               TriState.UseDefault,
                                                               TriState.UseDefault) : ""));
                    cells.Add(string.Format("{0}",
                                         result.AmountLT.HasValue
                                                ? Strings.FormatCurrency(result.AmountLT.Value, -1, TriState.UseDefault,
                                                               TriState.UseDefault,
                                                               TriState.UseDefault) : ""));
                    cells.Add(string.Format("{0}",
                                         result.JobSheetUploaded.HasValue
                                                ? (result.JobSheetUploaded.Value ? "Yes" : "No") : ""));
                    cells.Add(string.Format("{0}", result.Status));

                    gridRows.Add(new GridRow() { id = result.ID, cell = cells });
                }
                //>

                return new JQGridDTO
                {
                    rows = gridRows,
                    page = pageNum,
                    records = totalRecords,
                    total = checked((int)Math.Truncate((double)(totalRecords + pageSize - 1) / pageSize))
                };
            }
        }

        public DataTransferBaseJSON GetInvoiceRule(int ID)
        {
            DataTransferBaseJSON result = DataTransferBaseJSON.CreateNewTransferBase();

            using (var uow = new UnitOfWorkMC())
            {
                var mobjJobInvoiceRuleRepository = new JobInvoiceRuleRepository(uow);

                IQueryable<EHAInvoiceRule> query;
                query = mobjJobInvoiceRuleRepository.GetQueryByID(ID);

                EHAInvoiceRuleDTO invoiceRule = query.Select(u => new EHAInvoiceRuleDTO
                                                          {
                                                              ClientCompanyID = u.ClientCompanyID,
                                                              AlreadyDone = u.AlreadyDone,
                                                              AmountGT = (int?)u.AmountGT,
                                                              AmountLT = (int?)u.AmountLT,
                                                              ID = u.ID,
                                                              JobSheetUploaded = u.JobSheetUploaded,
                                                              Status = u.Status
                                                          }).FirstOrDefault();

                if (invoiceRule == null)
                {
                    result.Status = false;
                    result.ErrorMessages.Add("valNotFound", "Invoice Rule not found");
                    return result;
                }

                result.Data.Add("InvoiceRule", invoiceRule);
                result.Status = true;
                return result;
            }
        }
        #endregion

        #region Save

        public DataTransferBaseJSON SaveInvoiceRule(int ID, bool Status, int? ClientCompanyID, bool AlreadyDone, decimal? AmountGT, decimal? AmountLT, bool? JobSheetUploaded)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var es = new InvoiceRuleES(uow);
                var mobjJobInvoiceRuleRepository = new JobInvoiceRuleRepository(uow);
                DataTransferBaseJSON result = DataTransferBaseJSON.CreateNewTransferBase();
                result.Status = true;


                #region SaveValidations

                //< 1. Check for Duplicates & Overlaps
                //> Get all complete rules
                List<EHAInvoiceRule> complete = mobjJobInvoiceRuleRepository.GetQueryAll(null, false).ToList();

                //>
                //> Check for complete duplicates
                var query = from Q in complete
                            where Q.AlreadyDone == AlreadyDone
                                && Q.AmountGT.HasValue && AmountGT.HasValue && Q.AmountGT.Value == AmountGT.Value
                                && Q.AmountLT.HasValue && AmountLT.HasValue && Q.AmountLT.Value == AmountLT.Value
                                && Q.ClientCompanyID.HasValue && ClientCompanyID.HasValue && Q.ClientCompanyID.Value == ClientCompanyID.Value
                                && Q.JobSheetUploaded.HasValue && JobSheetUploaded.HasValue && Q.JobSheetUploaded.Value == JobSheetUploaded.Value
                                && Q.Status == Status
                                && (ID == 0 || Q.ID != ID)
                            select Q;
                if (query.Count() > 0)
                {
                    throw new Exception("A matching rule already exists.");
                }

                //>
                //> Check for overlaping amounts
                var query2 = from Q in complete
                             where (!Q.AlreadyDone.HasValue || Q.AlreadyDone.Value == AlreadyDone)
                                    && (!Q.AmountLT.HasValue || (AmountGT ?? decimal.MinValue) <= Q.AmountLT.Value - 2)
                                    && (!Q.AmountGT.HasValue || (AmountLT ?? decimal.MaxValue) >= Q.AmountGT.Value + 2)
                                    && Q.ClientCompanyID.HasValue && ClientCompanyID.HasValue && Q.ClientCompanyID.Value == ClientCompanyID.Value
                                    && (!JobSheetUploaded.HasValue || !Q.JobSheetUploaded.HasValue || Q.JobSheetUploaded.Value == JobSheetUploaded.Value)
                                    && Q.Status == Status
                                    && (ID == 0 || Q.ID != ID)
                             select Q;

                if (query2.Count() > 0)
                {
                    throw new Exception("An overlap of amounts exists in another rule for this company.");
                }

                var query3 = from Q in complete
                             where !Q.AlreadyDone.HasValue
                                    && Q.AmountGT.HasValue && AmountGT.HasValue && Q.AmountGT.Value == AmountGT.Value
                                    && Q.AmountLT.HasValue && AmountLT.HasValue && Q.AmountLT.Value == AmountLT.Value
                                    && Q.ClientCompanyID.HasValue && ClientCompanyID.HasValue && Q.ClientCompanyID.Value == ClientCompanyID.Value
                                    && (!JobSheetUploaded.HasValue || !Q.JobSheetUploaded.HasValue)
                                    && Q.Status == Status
                                    && (ID == 0 || Q.ID != ID)
                             select Q;
                if (query3.Count() > 0)
                {
                    throw new Exception("An overlap of amounts exists in another rule for this company.");
                }

                //<
                #endregion

                //> Update Existing Record
                if (ID > 0)
                {
                    // Status can be edited on existing records.
                    es.Update(ID, ClientCompanyID, AlreadyDone, AmountGT, AmountLT, JobSheetUploaded, Status);
                }
                else
                {
                    //< Add as New Record
                    es.AddNew(ClientCompanyID, AlreadyDone, AmountGT, AmountLT, JobSheetUploaded);
                }

                return result;
            }
        }

        #endregion
    }
}
