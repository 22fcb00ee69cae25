using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public class CRMDashboardDS
    {
        private readonly int? mUser;

        private readonly int? mSession;

        private const string DynamicChildKPIIDLeader = "9999";

        public CRMDashboardDS(int? userID, int? sessionID)
        {
            this.mUser = userID;
            this.mSession = sessionID;
        }

        public DataTransferBaseJSON GetCRMSummary(int? ClientID)
        {
            DataTransferBaseJSON dataTransferBaseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MemberRepository memberRepository = new MemberRepository(unitOfWork);
                int num = memberRepository.GetActiveSubscriptions(ClientID).Count();
                int num1 = memberRepository.GetLifetimeSubscriptionKPIMembers(ClientID).Count();
                int num2 = memberRepository.GetFirstYearSubscriptions(ClientID).Count();
                decimal num3 = checked(num1 - num2) <= 0 ? new decimal(0) : new decimal(Convert.ToDouble(decimal.Divide(new decimal(num - num2), new decimal(num1 - num2))));
                dataTransferBaseJSON.Data.Add("Active Subscriptions", num.ToString());
                dataTransferBaseJSON.Data.Add("First Year Subscriptions", num2.ToString());
                dataTransferBaseJSON.Data.Add("Renewal Rate", Strings.FormatPercent(num3, 1, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault));
                dataTransferBaseJSON.Status = true;
            }
            return dataTransferBaseJSON;
        }

        public DataTransferBaseJSON GetKPIHeader(EasyLinkGlobals.Enums.KPIMode KPIMode)
        {
            DataTransferBaseJSON dataTransferBaseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            switch (KPIMode)
            {
                case EasyLinkGlobals.Enums.KPIMode.New:
                    {
                        KPIData.Dashboard.Dates dates = new KPIData.Dashboard.Dates();
                        dates.Load();
                        foreach (KeyValuePair<int, string> header in dates.GetHeaders())
                        {
                            dataTransferBaseJSON.Data.Add(header.Key.ToString(), header.Value);
                        }
                        dataTransferBaseJSON.Data.Add("ColumnCount", 9);
                        dataTransferBaseJSON.Status = true;
                        break;
                    }
                case EasyLinkGlobals.Enums.KPIMode.Renewing:
                    {
                        KPIData.Dashboard.Dates dates1 = new KPIData.Dashboard.Dates();
                        dates1.Load();
                        foreach (KeyValuePair<int, string> keyValuePair in dates1.GetHeaders())
                        {
                            dataTransferBaseJSON.Data.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
                        }
                        dataTransferBaseJSON.Data.Add("10", "Current Last");
                        dataTransferBaseJSON.Data.Add("ColumnCount", 10);
                        dataTransferBaseJSON.Status = true;
                        break;
                    }
                case EasyLinkGlobals.Enums.KPIMode.Forecasting:
                    {
                        KPIData.Dashboard.ForecastDates forecastDate = new KPIData.Dashboard.ForecastDates();
                        forecastDate.Load();
                        foreach (KeyValuePair<int, string> header1 in forecastDate.GetHeaders())
                        {
                            dataTransferBaseJSON.Data.Add(header1.Key.ToString(), header1.Value);
                        }
                        dataTransferBaseJSON.Data.Add("ColumnCount", 7);
                        dataTransferBaseJSON.Status = true;
                        break;
                    }
                case EasyLinkGlobals.Enums.KPIMode.RenewalSummary:
                    {
                        KPIData.Dashboard.RenewalSummaryDates renewalSummaryDate = new KPIData.Dashboard.RenewalSummaryDates();
                        renewalSummaryDate.Load();
                        foreach (KeyValuePair<int, string> header2 in renewalSummaryDate.GetHeaders())
                        {
                            dataTransferBaseJSON.Data.Add(header2.Key.ToString(), header2.Value);
                        }
                        dataTransferBaseJSON.Data.Add("ColumnCount", 8);
                        dataTransferBaseJSON.Status = true;
                        break;
                    }
                case EasyLinkGlobals.Enums.KPIMode.Lifetime:
                    {
                        KPIData.Dashboard.Dates dates2 = new KPIData.Dashboard.Dates();
                        dates2.Load();
                        foreach (KeyValuePair<int, string> keyValuePair1 in dates2.GetHeaders())
                        {
                            dataTransferBaseJSON.Data.Add(keyValuePair1.Key.ToString(), keyValuePair1.Value);
                        }
                        dataTransferBaseJSON.Data.Add("10", "Lifetime");
                        dataTransferBaseJSON.Data.Add("ColumnCount", 10);
                        dataTransferBaseJSON.Status = true;
                        break;
                    }
                default:
                    {
                        throw new EasyLinkException(String.Concat("Unknown KPI Mode : ", ((int)KPIMode).ToString()));
                    }
            }
            return dataTransferBaseJSON;
        }

        public DataTransferBaseJSON GetKPIList(int? ClientID, EasyLinkGlobals.Enums.KPIMode KPIMode)
        {
            DataTransferBaseJSON dataTransferBaseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MemberKPIRepository memberKPIRepository = new MemberKPIRepository(unitOfWork);
                dataTransferBaseJSON.Data.Add("Items", memberKPIRepository.GetKpiListItemsByMode(ClientID, KPIMode));
                dataTransferBaseJSON.Status = true;
            }
            return dataTransferBaseJSON;
        }

        public DataTransferBaseJSON GetChildKPIList(int? clientID, int parentID)
        {
            DataTransferBaseJSON dataTransferBaseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MemberKPIRepository memberKPIRepository = new MemberKPIRepository(unitOfWork);
                List<CRMKPIListItemDTO> cRMKPIListItemDTOs = memberKPIRepository.GetChildKPIListItemsByParent(clientID, parentID);
                if (cRMKPIListItemDTOs == null || cRMKPIListItemDTOs.Count == 0)
                {
                    MenuMemberKPI entityByID = memberKPIRepository.getEntityByID(parentID);
                    if (entityByID == null)
                    {
                        dataTransferBaseJSON.Status = false;
                        dataTransferBaseJSON.ErrorMessages.Add("valChildKPIList", "Could not find Child KPIs");
                        Logging.LogMessage(String.Concat("Could not find Parent KPI: ", parentID.ToString()), this.mUser, this.mSession);
                    }
                    else if (!string.IsNullOrWhiteSpace(entityByID.GetChildrenMethodName))
                    {
                        cRMKPIListItemDTOs = (List<CRMKPIListItemDTO>)Versioned.CallByName(this, entityByID.GetChildrenMethodName, CallType.Method, new object[] { clientID, parentID });
                        if (cRMKPIListItemDTOs == null || cRMKPIListItemDTOs.Count == 0)
                        {
                            dataTransferBaseJSON.Status = false;
                            dataTransferBaseJSON.ErrorMessages.Add("valChildKPIList", "Could not find dynamic Child KPIs");
                            Logging.LogMessage(String.Concat("Could not find dynamic Child KPIs: ", parentID.ToString()), this.mUser, this.mSession);
                        }
                        else
                        {
                            dataTransferBaseJSON.Data.Add("Items", cRMKPIListItemDTOs);
                            dataTransferBaseJSON.Status = true;
                        }
                    }
                    else
                    {
                        dataTransferBaseJSON.Status = false;
                        dataTransferBaseJSON.ErrorMessages.Add("valChildKPIList", "No method to get child KPIs defined");
                        Logging.LogMessage(String.Concat("No method to get child KPIs defined: ", parentID.ToString()), this.mUser, this.mSession);
                    }
                }
                else
                {
                    dataTransferBaseJSON.Data.Add("Items", cRMKPIListItemDTOs);
                    dataTransferBaseJSON.Status = true;
                }
            }
            return dataTransferBaseJSON;
        }

        public DataTransferBaseJSON GetKPIItemSimple(int KPIID, int? ClientID, int? GroupID, int? WorkTypeID)
        {
            DataTransferBaseJSON dataTransferBaseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            dataTransferBaseJSON.Data.Add("KPIID", KPIID);
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MemberKPIES memberKPIES = new MemberKPIES(unitOfWork);
                List<EasyLinkKVP<int, int>> kPIMetricsByID = memberKPIES.GetKPIMetricsByID(KPIID, ClientID);
                foreach (EasyLinkKVP<int, int> kPIMetricsByID1 in kPIMetricsByID)
                {
                    dataTransferBaseJSON.Data.Add(kPIMetricsByID1.Key.ToString(), kPIMetricsByID1.Value);
                }
                dataTransferBaseJSON.Status = true;
            }
            return dataTransferBaseJSON;
        }

        public DataTransferBaseJSON GetChildKPIItemSimple(int KPIID, int ParentKPIID, int? ClientID, int? GroupID, int? WorkTypeID)
        {
            DataTransferBaseJSON dataTransferBaseJSON;
            DataTransferBaseJSON dataTransferBaseJSON1 = DataTransferBaseJSON.CreateNewTransferBase();
            dataTransferBaseJSON1.Data.Add("KPIID", KPIID);
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MemberKPIES memberKPIES = new MemberKPIES(unitOfWork);
                List<EasyLinkKVP<int, int>> kPIMetricsByID = null;
                if (!memberKPIES.IsChildKPIDynamic(KPIID))
                {
                    kPIMetricsByID = memberKPIES.GetKPIMetricsByID(KPIID, ClientID);
                }
                else
                {
                    MenuMemberKPI byID = memberKPIES.GetByID(ParentKPIID);
                    if (string.IsNullOrWhiteSpace(byID.GetChildrenMethodName))
                    {
                        throw new EasyLinkException(String.Format("Parent KPI {0} does not have a dynamic method", ParentKPIID.ToString()));
                    }
                    CRMKPIListItemDTO cRMKPIListItemDTO = ((List<CRMKPIListItemDTO>)Versioned.CallByName(this, byID.GetChildrenMethodName, CallType.Method, new object[] { ClientID, ParentKPIID })).Where<CRMKPIListItemDTO>((CRMKPIListItemDTO _i) => _i.ID == KPIID).Select<CRMKPIListItemDTO, CRMKPIListItemDTO>((CRMKPIListItemDTO _i) => _i).FirstOrDefault<CRMKPIListItemDTO>();
                    if (cRMKPIListItemDTO == null)
                    {
                        throw new EasyLinkException(String.Format("Invalid dynamic KPI {0}", KPIID));
                    }
                    MenuMemberKPI KPI = new MenuMemberKPI()
                    {
                        ID = KPIID,
                        ParentID = new int?(ParentKPIID),
                        ModeID = byID.ModeID,
                        Status = true,
                        IsDrillDown = false,
                        ClientCompanyID = ClientID,
                        DynamicWhere = string.Format("({0}) AND (SourceID = {1})", byID.DynamicWhere, this.GetBaseIDFromDynamicKPIID(KPIID, ParentKPIID))
                    };
                    kPIMetricsByID = memberKPIES.GetMetricsByDynamicKPI(KPI, ClientID);
                }
                foreach (EasyLinkKVP<int, int> keyValuePair in kPIMetricsByID)
                {
                    dataTransferBaseJSON1.Data.Add(keyValuePair.Key.ToString(), keyValuePair.Value);
                }
                dataTransferBaseJSON1.Status = true;
            }
            dataTransferBaseJSON = dataTransferBaseJSON1;
            return dataTransferBaseJSON;
        }

        public List<CRMKPIListItemDTO> GetSYNOTIASalesChannels(int? clientID, string parentID)
        {
            List<CRMKPIListItemDTO> list;
            if (clientID.HasValue && clientID.Value == 1140)
            {
                using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
                {
                    MenuMemberSourceRepository menuMemberSourceRepository = new MenuMemberSourceRepository(unitOfWork);
                    list = menuMemberSourceRepository.GetUserAssignableSources(clientID.Value).ToList<MenuMemberSource>().OrderByDescending<MenuMemberSource, int?>((MenuMemberSource _s) => _s.ListOrder).Select<MenuMemberSource, CRMKPIListItemDTO>((MenuMemberSource _s) => new CRMKPIListItemDTO()
                    {
                        ID = Conversions.ToInteger(String.Concat(DynamicChildKPIIDLeader, parentID.ToString(), _s.ID.ToString())),
                        Name = _s.Name,
                        IsDrillDown = false
                    }).ToList<CRMKPIListItemDTO>();
                }
            }
            else
            {
                list = new List<CRMKPIListItemDTO>();
            }
            return list;
        }

        public DataTransferBaseJSON QueryRenewalForecast(int? ClientID, DateTime? StartDate, DateTime? EndDate)
        {
            DataTransferBaseJSON dataTransferBaseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                int num = EHAProductConfigurationAS.GetRenewalStateThreshold(ClientID.Value);
                MemberProductRepository memberProductRepository = new MemberProductRepository(unitOfWork);
                dataTransferBaseJSON.Data.Add("Count", memberProductRepository.GetRenewalForecastQuery(ClientID, StartDate, EndDate).Count());
                if (StartDate.HasValue)
                {
                    StartDate = StartDate.Value.AddDays(checked(0 - num));
                }
                if (EndDate.HasValue)
                {
                    EndDate = EndDate.Value.AddDays(checked(0 - num));
                }
                dataTransferBaseJSON.Data.Add("Count2", memberProductRepository.GetRenewalForecastQuery(ClientID, StartDate, EndDate).Count());
                dataTransferBaseJSON.Data.Add("Threshold2", Math.Abs(num).ToString());
                dataTransferBaseJSON.Status = true;
            }
            return dataTransferBaseJSON;
        }

        private int GetBaseIDFromDynamicKPIID(int dynamicKPIID, int parentID)
        {
            string str = String.Concat(CRMDashboardDS.DynamicChildKPIIDLeader, parentID.ToString());
            return Conversions.ToInteger(dynamicKPIID.ToString().Replace(str, string.Empty));
        }
    }
}
