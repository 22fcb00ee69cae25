using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;

using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.EntityServices.Admin;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using Microsoft.VisualBasic.CompilerServices;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class CompletionCodeDS
    {
        private Nullable<int> mUserID;
        private Nullable<int> mSessionID;

        public Nullable<int> UserID { get { return mUserID; } set { mUserID = value; } }
        public Nullable<int> SessionID { get { return mSessionID; } set { mSessionID = value; } }

        public CompletionCodeDS(Nullable<int> userID, Nullable<int> sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        public JQGridDTO GetCompletionCodeListForJQGrid(int pageNum, int pageSize, string sidx, string sord, int statusFilter)
        {
            JQGridDTO aReturn = null;
            int aSkip = ((pageNum - 1) * pageSize);
            string aSort = BuildSortExpression(sidx, sord);
            Nullable<bool> aStatusFilter = null;
            if (statusFilter == 1)
                aStatusFilter = true;
            else if (statusFilter == 0)
                aStatusFilter = false;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var aRepo = new JobCompletionCodeRepository(uow);
                var aQuery = aRepo.GetQuery();
                if (aStatusFilter.HasValue)
                    aQuery = aQuery.Where(c => c.Status == aStatusFilter.Value);
                var aClientCompanyQuery = uow.context<EasyLinkEntities>().vw_EHAClientCompany
                                             .Where(cc => cc.Status == true);
                var aList = aQuery.Select(u => new EHAJobCompletionCodeDTO() {
                                            ClientCompanyID = u.ClientCompanyID, 
                                            ClientName = aClientCompanyQuery.Where(cc => cc.ID == u.ClientCompanyID.Value).Select(cc => cc.Name).FirstOrDefault(), 
                                            Code = u.Code, 
                                            ID = u.ID, 
                                            ListOrder = u.ListOrder.HasValue ? u.ListOrder.Value : 1000, 
                                            Status = u.Status,
                                            Description = u.Description
                                  }).Distinct()
                                    .OrderBy(aSort)
                                    .Skip(aSkip)
                                    .Take(pageSize)
                                    .ToList();
                var totalRecords = aQuery.Count();

                // format return object
                var jsonData = new List<GridRow>();
                foreach (EHAJobCompletionCodeDTO item in aList)
                {
                    List<string> columns = new List<string>();
                    columns.Add(string.Format("{0}", item.ID));
                    columns.Add(string.Format("{0}", item.Code));
                    columns.Add(string.Format("{0}", item.Description));
                    columns.Add(string.Format("{0}", item.ListOrder));
                    columns.Add(string.Format("{0}", item.ClientName));
                    columns.Add(string.Format("{0}", item.Status));
                    jsonData.Add(new GridRow()
                    {
                        id = item.ID,
                        cell = columns
                    });
                }

                aReturn = new JQGridDTO();
                aReturn.rows = jsonData;
                aReturn.page = pageNum;
                aReturn.records = totalRecords;
                aReturn.total = checked((int)(Math.Round(Math.Truncate((double)(totalRecords + (pageSize - 1)) / pageSize))));
            }
            return aReturn;
        }

        private static string BuildSortExpression(string sidx, string sord)
        {
            PropertyInfo aProperty = typeof(EHAJobCompletionCodeDTO).GetProperty((sidx ?? string.Empty).Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (aProperty == null)
                throw new ArgumentException("Invalid sort column.", "sidx");
            string aDirection = (sord ?? string.Empty).Trim();
            if (aDirection.Length > 0 && !new[] { "asc", "ascending", "desc", "descending" }.Contains(aDirection, StringComparer.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid sort direction.", "sord");
            return aProperty.Name + " " + aDirection;
        }

        public DataTransferBaseJSON GetCompletionCode(int ID)
        {
            DataTransferBaseJSON aReturn = DataTransferBaseJSON.CreateNewTransferBase();
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var aCCRepo = new JobCompletionCodeRepository(uow);
                var aCompletionCode = aCCRepo.GetQueryByID(ID)
                                       .Select(u => new EHAJobCompletionCodeDTO() {
                                                       ClientCompanyID = u.ClientCompanyID, 
                                                       Description = u.Description, 
                                                       Status = u.Status, 
                                                       Code = u.Code, 
                                                       ID = u.ID,
                                                       ListOrder = u.ListOrder.HasValue ? u.ListOrder.Value : 1000
                                       }).FirstOrDefault();
                if (aCompletionCode == null)
                {
                    aReturn.Status = false;
                    aReturn.ErrorMessages.Add("valNotFound", "Completion Code not found");
                    return aReturn;
                }
                var aCompletionCodeClientRepo = new CompletionCodeClientRepository(uow);
                aReturn.Data.Add("CompletionCode", aCompletionCode);
                aReturn.Data.Add("MaterialClients", aCompletionCodeClientRepo.GetQuery().Where(m => m.JC_CodeID == ID && m.IsMaterialSpend).Select(m => m.ClientCompanyID).ToList());
                aReturn.Data.Add("HideInAppClients", aCompletionCodeClientRepo.GetQuery().Where(m => m.JC_CodeID == ID && m.IsHideInApp).Select(m => m.ClientCompanyID).ToList());
                aReturn.Data.Add("HideInServiceDeliveryPortalClients", aCompletionCodeClientRepo.GetQuery().Where(m => m.JC_CodeID == ID && m.IsHideInServiceDeliveryPortal).Select(m => m.ClientCompanyID).ToList());
                aReturn.Status = true;
            }
            return aReturn;
        }

        public EHAJobCompletionCode SaveCompletionCode(int ID, bool Status, string Code, string Description, int ListOrder, Nullable<int> ClientCompanyID, List<int> MaterialSpendClients, List<int> HideInAppClients, List<int> HideInServiceDeliveryPortalClients)
        {
            EHAJobCompletionCode aUpdatedCompletionCode = null;
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobCompletionCodeES aES = new JobCompletionCodeES(uow);
                JobCompletionCodeRepository aRepo = new JobCompletionCodeRepository(uow);
                if (ID > 0)
                {
                    if (aRepo.GetAllQuery(null, false).Where(cc => Operators.CompareString(cc.Code, Code, false) == 0 && cc.ID != ID).Any())
                        throw new Exception("Completion Code " + Code + " already exists.");
                    aUpdatedCompletionCode = aES.Update(ID, Status, Code, Description, ListOrder, ClientCompanyID, MaterialSpendClients, HideInAppClients, HideInServiceDeliveryPortalClients);
                }
                else
                {
                    if (aRepo.GetAllQuery(null, false).Where(cc => Operators.CompareString(cc.Code, Code, false) == 0).Any())
                        throw new Exception("Completion Code " + Code + " already exists.");
                    aUpdatedCompletionCode = aES.AddNew(Code, Description, ListOrder, ClientCompanyID, MaterialSpendClients);
                    uow.SaveAllChanges();
                    aUpdatedCompletionCode = aES.Update(aUpdatedCompletionCode.ID, Status, Code, Description, ListOrder, ClientCompanyID, MaterialSpendClients, HideInAppClients, HideInServiceDeliveryPortalClients);
                }
                
                uow.SaveAllChanges();
                return aUpdatedCompletionCode;
            }
        }
    }
}
