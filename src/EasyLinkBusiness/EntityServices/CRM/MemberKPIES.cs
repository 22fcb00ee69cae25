using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using UOWPatternLib;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;
using static EasyLinkBusiness.KPIData.Dashboard;
using System.Linq.Dynamic.Core;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class MemberKPIES : EntityServiceMC<MenuMemberKPI>
    {
        public enum RenewalForcastMode
        {
            SubscriptionExpiry = 1, EnteringRenewal = 2
        }

        public MemberKPIES(MultiContextUnitOfWork uow)
        {
            this.unitOfWork = uow;
        }

        public MenuMemberKPI GetByID(int ID)
        {
            MemberKPIRepository r = new MemberKPIRepository(this.unitOfWork);

            MenuMemberKPI mm = r.getEntityByID(ID);

            if (mm == null)
                throw new EasyLinkException("CRM KPI not found for ID : " + ID.ToString());

            return mm;
        }

        public List<EasyLinkKVP<int,int>> GetKPIMetricsByID(int id, int? clientID)
        {
            return GetMetrics(GetByID(id), clientID);
        }

        public List<EasyLinkKVP<int, int>> GetMetricsByDynamicKPI(MenuMemberKPI kpi, int? clientID)
        {
            if (kpi == null)
                throw new EasyLinkException("No dynamic KPI supplied ");

            return GetMetrics(kpi, clientID);
        }

        public bool IsChildKPIDynamic(int KPIID)
        {
            MemberKPIRepository r = new MemberKPIRepository(this.unitOfWork);

            MenuMemberKPI mm = r.getEntityByID(KPIID);

            if (mm == null)
                return true;

            return false;
        }

        public int GetRenewalDateThresholdOffset(RenewalForcastMode mode, int clientID)
        {
            switch(mode)
            {
                case RenewalForcastMode.SubscriptionExpiry:
                    return 0;

                case RenewalForcastMode.EnteringRenewal:
                    return EHAProductConfigurationAS.GetRenewalStateThreshold(clientID);

                default:
                    throw new EasyLinkException("Unknown renewal forecast mode : " + ((int)mode).ToString());
            
            }
                
        }

        //Modes
        //1 : Membership Total
        //2 : Membership New Business
        //3 : Membership Renewals
        //4 : Membership Forecast Renewals
        //5 : Renewals Summary
        private List<EasyLinkKVP<int, int>> GetMetrics(MenuMemberKPI kpi, int? clientID)
        {
            List<EasyLinkKVP<int, int>> ret = new List<EasyLinkKVP<int, int>>();

            MemberRepository r = new MemberRepository(unitOfWork);

            Dates dateRanges = new Dates();
          

            switch(kpi.ModeID)
            {
                case 1://Membership Total
                    break;
                case 2://Membership New Business
                        dateRanges.Load();
                    IQueryable<MemberProduct> subscribers = r.GetSubscriptionKPIMembers(kpi.ID,clientID,dateRanges.SelectStart);
                    IQueryable<MemberProduct> lifetimeSubscribers = r.GetLifetimeSubscriptionKPIMembers(clientID);

                    if(!String.IsNullOrWhiteSpace(kpi.DynamicWhere))
                    {
                        subscribers = subscribers.Where(kpi.DynamicWhere);
                        lifetimeSubscribers = lifetimeSubscribers.Where(kpi.DynamicWhere);
                    }

                    ret = GetSubscriptionMetrics(subscribers, lifetimeSubscribers.Count(), dateRanges);
                    break;

                case 3://"Renewals"
                    dateRanges.Load();
                    IQueryable<MemberRenewal> renewals = r.GetRenewalKPIRenewals(clientID, dateRanges.SelectStart);
                    IQueryable<MemberRenewal> currentLast = r.GetLastCurrentRenewal(clientID);

                    if(!String.IsNullOrWhiteSpace(kpi.DynamicWhere))
                    {
                        renewals = renewals.Where(kpi.DynamicWhere);
                        currentLast = currentLast.Where(kpi.DynamicWhere);
                    }

                    ret = GetRenewalMetrics(renewals, currentLast.Count(), dateRanges);
                    break;

                case 4: //Forecasted renewals
                    ForecastDates fDates = new ForecastDates();
                    fDates.Load();

                    int offset = 0;

                    if (!String.IsNullOrWhiteSpace(kpi.DynamicWhere))
                    {
                        String[] dynBits = kpi.DynamicWhere.Split(Convert.ToChar(","));

                        if(dynBits.Count() != 2)
                            throw new EasyLinkException("Wrong number of dynamic where components for Forecast mode : " + dynBits.Count().ToString());

                        offset = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(Microsoft.VisualBasic.Interaction.CallByName(this, dynBits[0], Microsoft.VisualBasic.CallType.Method, dynBits[1], clientID.GetValueOrDefault()));
                    }

                    IQueryable<MemberProduct> forecast = r.GetRenewalForecast(clientID, fDates.SelectStart, offset);
                    ret = GetRenewalForecasts(forecast, fDates, offset);
                    break;

                case 5: //Renewal Summaries

                    if (String.IsNullOrWhiteSpace(kpi.DynamicWhere))
                        throw new EasyLinkException("Missing type in DynamicWhere for Renewal Summary mode");

                    //Extra properties
                    //A string indicating the type "Due","Rate","Renewed"
                    RenewalSummaryDates rsd = new RenewalSummaryDates();
                    rsd.Load();

                    MemberRenewalRepository mrr = new MemberRenewalRepository(this.unitOfWork);

                    IQueryable<MemberRenewalDTO> mrrMaster = mrr.GetMemberRenewalDueKPICount(clientID, rsd.FinancialYearStartDate, rsd.CurrentMonthStartDate.AddMonths(1).AddMilliseconds(-1));
                    IQueryable<MemberRenewalDTO> mrrheal = mrr.GetMemberProductRenewalDueKPICount(clientID, rsd.FinancialYearStartDate, rsd.CurrentMonthStartDate.AddMonths(1).AddMilliseconds(-1));

                    IQueryable<MemberRenewalDTO> masterFull = mrrMaster.Concat(mrrheal);

                    String type = String.Empty;

                    String[] bits = kpi.DynamicWhere.Split(Convert.ToChar(";"));

                    if (bits.Count() != 2)
                        throw new EasyLinkException("Wrong number of dynamic where components for Renewal Summary mode : " + bits.Count().ToString());

                    type = bits[0];

                    if (!String.IsNullOrWhiteSpace(bits[1]))
                        mrrMaster = mrrMaster.Where(bits[1]);

                    switch(type)
                    {
                        case "Due":
                            if(masterFull != null)
                                ret = GetRenewalsSummaryMetrics(masterFull, rsd);
                            break;

                        case "Renewed":
                            if(mrrMaster != null)
                                ret = GetRenewalsSummaryMetrics(mrrMaster, rsd);
                            break;

                        case "Rate":
                            if(masterFull != null && mrrMaster != null)
                                ret = GetRenewalsRateSummaryMetrics(masterFull,mrrMaster, rsd);
                            break;

                        default:
                            throw new EasyLinkException("Unknown MenuMemberKPI type : " + type);
                    }                   

                    break;

                default:
                    throw new EasyLinkException("Unknown KPI Mode : " + kpi.ModeID.ToString());
            }
            return ret;
        }

        private List<EasyLinkKVP<int, int>> GetRenewalsSummaryMetrics(IQueryable<MemberRenewalDTO> master, RenewalSummaryDates dateRanges)
        {
            List<EasyLinkKVP<int, int>> ret = new List<EasyLinkKVP<int, int>>();


            for (int i = 3; i <= 8; ++i)
            {
                ret.Add(new EasyLinkKVP<int,int>() { Key = i, Value = GetMetric(i, master, dateRanges) });
            }

            return ret;
        }

        private List<EasyLinkKVP<int, int>> GetRenewalsRateSummaryMetrics(IQueryable<MemberRenewalDTO> master, IQueryable<MemberRenewalDTO> renewalsOnly, RenewalSummaryDates dateRanges)
        {
            List<EasyLinkKVP<int, int>> ret = new List<EasyLinkKVP<int, int>>();


            for (int i = 3; i <= 8; ++i)
            {
                ret.Add(new EasyLinkKVP<int, int>() { Key = i, Value = (int)Math.Round(((double)GetMetric(i, renewalsOnly, dateRanges) / (double)((GetMetric(i, master, dateRanges) == 0) ? 1 : GetMetric(i, master, dateRanges))) * 100) });
            }

            return ret;
        }

        private int GetMetric(int key, IQueryable<MemberRenewalDTO> master, RenewalSummaryDates dateRanges)
        {
            switch (key)
            {
                case 3: //Interval 1
                    return master.Where(_m => _m.RenewalDueDate >= dateRanges.ClosedRenewalStartDate && _m.RenewalDueDate < dateRanges.OpenRenewalMonth1StartDate).Count();

                case 4: //Interval 2
                    return master.Where(_m => _m.RenewalDueDate >= dateRanges.FinancialYearStartDate && _m.RenewalDueDate < dateRanges.OpenRenewalMonth1StartDate).Count();

                case 5: //Interval 3
                    return master.Where(_m => _m.RenewalDueDate >= dateRanges.OpenRenewalMonth1StartDate && _m.RenewalDueDate < dateRanges.OpenRenewalMonth2StartDate).Count();

                case 6: //Interval 4
                    return master.Where(_m => _m.RenewalDueDate >= dateRanges.OpenRenewalMonth2StartDate && _m.RenewalDueDate < dateRanges.CurrentMonthStartDate).Count();

                case 7: //Interval 5
                    return master.Where(_m => _m.RenewalDueDate >= dateRanges.CurrentMonthStartDate && _m.RenewalDueDate < DbFunctions.AddMonths(dateRanges.CurrentMonthStartDate, 1)).Count();

                case 8: //Interval 6
                    return master.Where(_m => _m.RenewalDueDate >= dateRanges.OpenRenewalMonth1StartDate && _m.RenewalDueDate < DbFunctions.AddMonths(dateRanges.CurrentMonthStartDate, 1)).Count();

                default:
                    return 0;
            }

            
        }

        private List<EasyLinkKVP<int, int>> GetSubscriptionMetrics(IQueryable<MemberProduct> master, int lifetimeCount, Dates dateRanges)
        {
            List<EasyLinkKVP<int, int>> ret = new List<EasyLinkKVP<int, int>>();

            //By Day - "Today" - 3
            ret.Add(new EasyLinkKVP<int, int> { Key = 3, Value = master.Where(_m => _m.JoinDate.Value >= dateRanges.Today && _m.JoinDate.Value <= dateRanges.Tomorrow).Count() });

            //By Day - "Yesterday" - 4
            ret.Add(new EasyLinkKVP<int, int> { Key = 4, Value = master.Where(_m => _m.JoinDate.Value >= dateRanges.Yesterday && _m.JoinDate.Value < dateRanges.Today).Count() });

            //By Week - "This Week (To Date)" 5
            ret.Add(new EasyLinkKVP<int, int> { Key = 5, Value = master.Where(_m => _m.JoinDate.Value >= dateRanges.WeekStart && _m.JoinDate.Value <= dateRanges.Tomorrow).Count() });

            //By Week - "Previous Week" 6
            ret.Add(new EasyLinkKVP<int, int> { Key = 6, Value = master.Where(_m => _m.JoinDate.Value >= dateRanges.PreviousWeekStart && _m.JoinDate.Value < dateRanges.WeekStart ).Count() });

            //By Month - "This Month (To Date)" 7
            ret.Add(new EasyLinkKVP<int, int> { Key = 7, Value = master.Where(_m => _m.JoinDate.Value >= dateRanges.MonthStart && _m.JoinDate.Value <= dateRanges.Tomorrow).Count() });

            //By Month - "Previous Month" 8
            ret.Add(new EasyLinkKVP<int, int> { Key = 8, Value = master.Where(_m => _m.JoinDate.Value >= dateRanges.PreviousMonthStart && _m.JoinDate.Value < dateRanges.MonthStart ).Count() });

            //By Year - "Financial Year To Date ( To Today)" 9
            ret.Add(new EasyLinkKVP<int, int> { Key = 9, Value = master.Where(_m => _m.JoinDate.Value >= dateRanges.YearStart && _m.JoinDate.Value <= dateRanges.Tomorrow).Count() });

            //Lifetime
            ret.Add(new EasyLinkKVP<int, int> { Key = 10, Value = lifetimeCount });

            return ret;
        }


        private List<EasyLinkKVP<int, int>> GetRenewalMetrics(IQueryable<MemberRenewal> master, int currentLastCount, Dates dateRanges)
        {
            List<EasyLinkKVP<int, int>> ret = new List<EasyLinkKVP<int, int>>();

            //By Day - "Today" - 3
            ret.Add(new EasyLinkKVP<int, int> { Key = 3, Value = master.Where(_m => _m.InsertedDate >= dateRanges.Today && _m.InsertedDate <= dateRanges.Tomorrow).Count() });

            //By Day - "Yesterday" - 4
            ret.Add(new EasyLinkKVP<int, int> { Key = 4, Value = master.Where(_m => _m.InsertedDate >= dateRanges.Yesterday && _m.InsertedDate < dateRanges.Today).Count() });

            //By Week - "This Week (To Date)" 5
            ret.Add(new EasyLinkKVP<int, int> { Key = 5, Value = master.Where(_m => _m.InsertedDate >= dateRanges.WeekStart && _m.InsertedDate <= dateRanges.Tomorrow).Count() });

            //By Week - "Previous Week" 6
            ret.Add(new EasyLinkKVP<int, int> { Key = 6, Value = master.Where(_m => _m.InsertedDate >= dateRanges.PreviousWeekStart && _m.InsertedDate < dateRanges.WeekStart).Count() });

            //By Month - "This Month (To Date)" 7
            ret.Add(new EasyLinkKVP<int, int> { Key = 7, Value = master.Where(_m => _m.InsertedDate >= dateRanges.MonthStart && _m.InsertedDate <= dateRanges.Tomorrow).Count() });

            //By Month - "Previous Month" 8
            ret.Add(new EasyLinkKVP<int, int> { Key = 8, Value = master.Where(_m => _m.InsertedDate >= dateRanges.PreviousMonthStart && _m.InsertedDate < dateRanges.MonthStart).Count() });

            //By Year - "Financial Year To Date ( To Today)" 9
            ret.Add(new EasyLinkKVP<int, int> { Key = 9, Value = master.Where(_m => _m.InsertedDate >= dateRanges.YearStart && _m.InsertedDate <= dateRanges.Tomorrow).Count() });

            //Current Last
            ret.Add(new EasyLinkKVP<int, int> { Key = 10, Value = currentLastCount });

            return ret;

        }

        private List<EasyLinkKVP<int, int>> GetRenewalForecasts(IQueryable<MemberProduct> master, ForecastDates dateRanges, int offset)
        {
            List<EasyLinkKVP<int, int>> ret = new List<EasyLinkKVP<int, int>>();

            //Week - "This Week" 3
            ret.Add(new EasyLinkKVP<int, int> { Key = 3, Value = master.Where(_m => DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value >= dateRanges.SelectStart && DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value < dateRanges.WeekEnd).Count() });

            //Week - "Next Week" 4
            ret.Add(new EasyLinkKVP<int, int> { Key = 4, Value = master.Where(_m => DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value >= dateRanges.SelectStart && DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value < dateRanges.NextWeekEnd).Count() });

            //Month - "This Month" 5
            ret.Add(new EasyLinkKVP<int, int> { Key = 5, Value = master.Where(_m => DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value >= dateRanges.SelectStart && DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value < dateRanges.MonthEnd).Count() });

            //Month - "Next Month" 6
            ret.Add(new EasyLinkKVP<int, int> { Key = 6, Value = master.Where(_m => DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value >= dateRanges.MonthEnd && DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value < dateRanges.NextMonthEnd).Count() });

            //Month 7
            ret.Add(new EasyLinkKVP<int, int> { Key = 7, Value = master.Where(_m => DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value >= dateRanges.NextMonthEnd && DbFunctions.AddDays(_m.MembershipRenewalDate.Value, offset).Value < dateRanges.FinalMonthEnd).Count() });

            return ret;
        }
    }
}
