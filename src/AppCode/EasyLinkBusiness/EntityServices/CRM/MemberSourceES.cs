using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.CRMData;
using Microsoft.VisualBasic;
using EasyLinkGlobals;
using System.Linq.Dynamic.Core;
using System.Reflection;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class MemberSourceES : EntityServiceMC<MenuMemberSource>
    {
        public MemberSourceES(MultiContextUnitOfWork uow) => this.unitOfWork = uow;

        public JQGridDTO GetMemberSourcesForJQGrid(int pageNum, int pageSize,
                                                                string sidx, string sord, 
                                                                int clientID, int statusID, int userID)
        {
            int skip = (pageNum - 1) * pageSize ;
            int take = pageSize;
            if (sidx == "ClientCompanyName")
                sidx = "ClientCompanyID";
            bool? status = null;
            if (statusID == 1)
                status = true;
            else if (statusID == 0)
                status = false;
            //if a client user is logged in, restrict everything to their company
            var usr = new UserRepository(unitOfWork);
            int? clntID = usr.GetClientCompanyIDByUserID(userID);
            if (clntID != null)
                clientID = clntID.Value;

            var repository = new MenuMemberSourceRepository(unitOfWork);
            var ccRepo = new ClientCompanyRepository(unitOfWork);

            var q = repository.GetUserAssignableSourcesByClientStatus(clientID, status);
            string sortExpr = BuildSortExpression(q.ElementType, sidx, sord);
            int total = q.Count();

            var results = q.Distinct()
                            .OrderBy(sortExpr)
                            .Skip(skip)
                            .Take(take).ToList();
            var clientIDList = results.Where(_s => _s.ClientCompanyID != null)
                                      .Select(_s => _s.ClientCompanyID.Value)
                                          .Distinct().ToList();
            var clientNamesList = ccRepo.GetClientCompanyByIDList(clientIDList).
                                                Select(c => new EasyLinkKVP<int, string>()
                                                {
                                                    Key = c.ID,
                                                    Value = c.Name
                                                }).ToList();
            var resultRows = new List<GridRow>();
            foreach (var memberSource in results)
            {
                var cell = new List<string>();
                {
                    cell.Add(string.Format("{0}", memberSource.ID.ToString()));
                    cell.Add(string.Format("{0}", memberSource.Name));
                    cell.Add(string.Format("{0}", (memberSource.Status ? "Active" : "Inactive")));
                    cell.Add(string.Format("{0}", (memberSource.ReportingVisible ? "Yes" : "No")));
                    cell.Add(string.Format("{0}", ((memberSource.VoucherAssignable ?? false) ? "Yes" : "No")));
                    cell.Add(string.Format("{0}", memberSource.ListOrder.ToString()));
                    cell.Add(string.Format("{0}", clientNamesList.Where(_c => memberSource.ClientCompanyID.HasValue && _c.Key == memberSource.ClientCompanyID.Value).Select(_c => _c.Value).FirstOrDefault()));
                    cell.Add(string.Format("{0}", memberSource.ClientCompanyID ?? 0));
                    cell.Add(string.Format("{0}", memberSource.Status.ToString()));
                    cell.Add(string.Format("{0}", memberSource.ReportingVisible.ToString()));
                    cell.Add(string.Format("{0}", memberSource.VoucherAssignable.ToString()));
                }
                resultRows.Add(new GridRow()
                {
                    id = memberSource.ID,
                    cell = cell
                });
            }

            return new JQGridDTO
            {
                rows = resultRows,
                page = pageNum,
                records = total,
                total = (int)System.Math.Round(System.Math.Truncate((double)(((double)(total + pageSize - 1)) / (double)pageSize)), 0)

            };

        }

        public Dictionary<string, string> ValidateForSave(string Name, int clientID, bool updating)
        {
            var errs = new Dictionary<string, string>();
            if (string.IsNullOrWhiteSpace(Name))
                errs.Add("valName", "A Channel Name is required");
            else
            {
                if (!updating)
                {
                    var repository = new MenuMemberSourceRepository(unitOfWork);
                    if (repository.GetSourceByNameClientID(Name, clientID).Count() > 0)
                        errs.Add("valDupeName", "Channel Name already in use");
                }
            }
            return errs;
        }

        public MenuMemberSource AddNew(int ClientID, string Name, bool Viewable, bool Status, int? ListOrder, bool VoucherAssignable)
        {
            var newSource = new MenuMemberSource();
            if (Name.Length > 50)
                Name = Strings.Left(Name, 50);
            newSource.ApplicationID = 6;
            newSource.ClientCompanyID = ClientID;
            newSource.Name = Name;
            newSource.ReportingVisible = Viewable;
            newSource.Status = Status;
            newSource.StyleID = 2;
            newSource.UserAssignable = true;
            newSource.ListOrder = ListOrder.HasValue ? ListOrder.Value : GetNextListOrder();
            newSource.VoucherAssignable = VoucherAssignable;
            var ctx = unitOfWork.context<EasyBuildClientEntities>();
            ctx.MenuMemberSource.Add(newSource);
            return newSource;
        }

        public MenuMemberSource Update(int ID, string Name, int? ListOrder, bool Status, bool Viewable, bool VoucherAssignable)
        {
            var repository = new MenuMemberSourceRepository(unitOfWork);
            var memberSource = repository.GetEntityByIDAll(ID);
            if (memberSource != null)
            {
                if (Name.Length > 50)
                    Name = Strings.Left(Name, 50);
                memberSource.Name = Name;
                memberSource.ReportingVisible = Viewable;
                memberSource.Status = Status;
                memberSource.ListOrder = ListOrder.HasValue ? ListOrder.Value : GetNextListOrder();
                memberSource.VoucherAssignable = VoucherAssignable;
            }
            return memberSource;
        }
        private static string BuildSortExpression(Type elementType, string sidx, string sord)
        {
            PropertyInfo prop = string.IsNullOrWhiteSpace(sidx) ? null :
                elementType.GetProperty(sidx.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null)
                throw new ArgumentException("Unknown sort column: " + sidx, nameof(sidx));
            string direction = "asc";
            if (!string.IsNullOrWhiteSpace(sord))
            {
                string d = sord.Trim();
                if (d.Equals("desc", StringComparison.OrdinalIgnoreCase) || d.Equals("descending", StringComparison.OrdinalIgnoreCase))
                    direction = "desc";
                else if (!d.Equals("asc", StringComparison.OrdinalIgnoreCase) && !d.Equals("ascending", StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("Unknown sort direction: " + sord, nameof(sord));
            }
            return prop.Name + " " + direction;
        }

        private int GetNextListOrder()
        {
            var repository = new MenuMemberSourceRepository(unitOfWork);
            int maxListOrder = repository.GetMaxListOrder();
            return EasyLinkGlobals.Functions.GetNextListOrder(maxListOrder);
        }
    }
}
