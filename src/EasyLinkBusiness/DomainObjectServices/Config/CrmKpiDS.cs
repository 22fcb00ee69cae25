using System;
using System.Linq;
using System.Collections.Generic;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.CRMData;


namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class CrmKpiDS
    {
        private int _UserID;
        private int? _SessionID;

        public CrmKpiDS(int userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        public CrmKpiValidationDTO ValidateCrmKpi(string name, int? clientCompanyID, int crmKpiModeID, int? parentID,
            bool isDrillDown, string getChildMethodName, string dynamicWhere)
        {
            CrmKpiValidationDTO ret = new CrmKpiValidationDTO();
            if (string.IsNullOrWhiteSpace(name))
                ret.NoName = true;
            else if (name.Length > 50)
                ret.NameTooLong = true;

            if (crmKpiModeID == 0)
                ret.NoMode = true;

            if (parentID.HasValue)
            {
                if (isDrillDown)
                    ret.CantBeDrillDown = true;

                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    var repo = new MemberKPIRepository(uow);

                    var parent = repo.GetQueryByID(parentID.Value).Select(k => new { ModeID = k.ModeID, ClientID = k.ClientCompanyID, GrandParentID = k.ParentID }).FirstOrDefault();
                    if (parent == null)
                        ret.ParentDoesntExist = true;
                    else
                    {
                        if (parent.ModeID != crmKpiModeID)
                            ret.InvalidParent = true;

                        if (!(parent.ClientID != null && clientCompanyID == null))
                        {
                            int? parentClientID = parent.ClientID;
                            if (parentClientID == null)
                                parentClientID = 0;
                            if (clientCompanyID == null)
                                clientCompanyID = 0;
                            if (clientCompanyID != parentClientID)
                                ret.InvalidParent = true;
                        }
                    }

                }

            }

            if (!string.IsNullOrWhiteSpace(dynamicWhere))
                if (dynamicWhere.Length > 500)
                    ret.WhereTooLong = true;

            if (!string.IsNullOrWhiteSpace(getChildMethodName))
            {
                if (getChildMethodName.Length > 100)
                    ret.ChildMethodTooLong = true;
                if (!parentID.HasValue)
                    ret.MissingParent = true;
            }

            return ret;
        }
        public MenuMemberKPI UpdateCrmKpi(int crmKpiID, bool status, int listOrder, string name, bool isDrillDown, int? clientCompanyID, int crmKpiModeID, int? parentID,
            string getChildMethodName, string dynamicWhere)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberKPIRepository repo = new MemberKPIRepository(uow);
                var ret = repo.Update(crmKpiID, status, listOrder, name, isDrillDown, clientCompanyID, crmKpiModeID, parentID, getChildMethodName, dynamicWhere);

                uow.SaveAllChanges();
                return ret;
            }
        }
        public MenuMemberKPI InsertCrmKpi(bool status,  string name, bool isDrillDown, int? clientCompanyID, int crmKpiModeID, int? parentID,
            string getChildMethodName, string dynamicWhere)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberKPIRepository repo = new MemberKPIRepository(uow);

                var ret = repo.Add(GetNextID(), name, status, GetNextListOrder(), isDrillDown, clientCompanyID, crmKpiModeID, parentID, getChildMethodName, dynamicWhere);
                uow.SaveAllChanges();
                return ret;
            }
        }

        public List<EasyLinkKVP<int, string>> GetCrmKpisForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> ret = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
                ret.Add(new EasyLinkKVP<int, string>()
                {
                    Key = 0,
                    Value = string.Empty,
                });

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberKPIRepository repo = new MemberKPIRepository(uow);
                ret.AddRange(repo.GetQuery().OrderBy(k => k.ListOrder)
                    .Select(k => new EasyLinkKVP<int, string>() 
                    { 
                        Key = k.ID, 
                        Value = (k.ClientCompanyID.HasValue?
                        "(" + k.ClientCompanyID.Value.ToString() + ") - ": "")  + k.Name
                    })
                    .ToList()
               );
            }
            return ret;
        }
        public List<EasyLinkKVP<int, string>> GetCrmKpiModesForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> ret = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
                ret.Add(new EasyLinkKVP<int, string>()
                {
                    Key = 0,
                    Value = string.Empty,
                });

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberKPIModeRepository repoMode = new MenuMemberKPIModeRepository(uow);
                ret.AddRange(repoMode.GetQuery().OrderBy(m => m.ListOrder).Select(m => new EasyLinkKVP<int, string>() { Key = m.ID, Value = m.Name }).ToList());
            }
            return ret;
        }

        public List<EasyLinkKVP<int, string>> GetPotentialParentsForDDL(int modeID, int? clientCompanyID, bool addBlank)
        {
            List<EasyLinkKVP<int, string>> ret = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
                ret.Add(new EasyLinkKVP<int, string>()
                {
                    Key = 0,
                    Value = string.Empty,
                });

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberKPIRepository repo = new MemberKPIRepository(uow);
                IQueryable<MenuMemberKPI> squery = repo.GetQuery().Where(k => k.ModeID == modeID && k.ParentID.HasValue == false).OrderBy(k => k.ListOrder);
                if (clientCompanyID.HasValue)
                    squery = squery.Where(k => k.ClientCompanyID.HasValue && k.ClientCompanyID.Value == clientCompanyID.Value);

                ret.AddRange(squery.Select(k => new EasyLinkKVP<int, string>() { Key = k.ID, Value = k.Name }).ToList()
               );
            }
            return ret;
        }

        public MenuMemberKPI GetCrmKpi(int crmKpiID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberKPIRepository repo = new MemberKPIRepository(uow);
                return repo.getEntityByID(crmKpiID);
            }
        }

        private int GetNextListOrder()
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberKPIRepository repo = new MemberKPIRepository(uow);

                var maxLO = repo.GetQuery().Select(t => (int?)t.ListOrder).Max() ?? 0;
                return checked((Int32)Math.Round(Math.Round(maxLO / 10.00) + 1) * 10);
            }
        }
        private int GetNextID()
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberKPIRepository repo = new MemberKPIRepository(uow);

                var maxLO = repo.GetQuery().Select(t => (int?)t.ID).Max() ?? 0;
                return checked(maxLO + 1);
            }
        }

    }

}
