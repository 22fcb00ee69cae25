using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        private partial class LostWorks
        {
            public static KPIReportCollection GetLossesByOperator(UnitOfWorkMC unitOfWork, int ? WeeksBack, int OperatorTypeID)
            {
                EasyLinkBusinessServices EBServices = new EasyLinkBusinessServices(unitOfWork);
                List<EHAJobView> jobs = GetACLosses(unitOfWork,  WeeksBack,   OperatorTypeID);

                var operators = jobs.Where(x => x.OperatorTypeID == OperatorTypeID);
                var opertorCounts =  from op in operators
                                    group op by op.OperatorTypeID into a
                                    select new
                                    {
                                        OperatorTypeID = a.Key,
                                        Jobs = a,
                                        Total = a.Count()
                                    };
               

                KPIReportCollection kpiCollection =new KPIReportCollection();
                foreach (var operatorCount in opertorCounts)
                {
                    if (operatorCount.Jobs.Count() == 0) continue;
                    KPIReportItem kpiItem = new KPIReportItem();
                    kpiItem.ItemType = "Operator";
                    kpiItem.Label = jobs.Where(x => x.OperatorTypeID == operatorCount.OperatorTypeID).First().Operator;
                    kpiItem.ItemCount = operatorCount.Total;
                    kpiItem.PercentOfTotalOrTarget = new decimal(Convert.ToDouble(operatorCount.Total) / jobs.Count);
                    kpiItem.KPIMeasure = Convert.ToDecimal(jobs.Where(x => x.OperatorTypeID == operatorCount.OperatorTypeID).Count() / Convert.ToDouble(operatorCount.Total));
                    kpiCollection.Add(kpiItem);
                }
                return kpiCollection;
            }
            public static KPIReportCollection GetLossesByDay(UnitOfWorkMC unitOfWork, int? WeeksBack, int OperatorTypeID)
            {
                EasyLinkBusinessServices EBServices = new EasyLinkBusinessServices(unitOfWork);
                List<EHAJobView> jobs = GetACLosses(unitOfWork, WeeksBack, OperatorTypeID);

                var JobsByDay = from JV in jobs
                                      orderby JV.JRCVD_DateTime descending
                                      group JV by ((DateTime)JV.JRCVD_DateTime).Date into a
                                      select new
                                      {
                                          RxDate = a.Key,
                                          Total = a.Count()
                                      };


                KPIReportCollection kpiCollection = new KPIReportCollection();
                foreach (var jobCount in JobsByDay)
                {
                    KPIReportItem kpiItem = new KPIReportItem();
                    kpiItem.ItemType = "By Date";
                    kpiItem.Label = "<table><tr><td style='min-width: 150px;'>" + jobCount.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>" + jobCount.RxDate.ToString("MMMM") + "</td><td style='min-width: 150px;'>" + jobCount.RxDate.ToString("dd") + "</td></tr></table>";
                    kpiItem.ItemCount = jobCount.Total;
                    kpiItem.PercentOfTotalOrTarget = new decimal(Convert.ToDouble(jobCount.Total) / jobs.Count);
                    kpiItem.KPIMeasure = Convert.ToDecimal((jobCount.Total == 0) ? 0 : (jobs.Where(z => DateTime.Compare((DateTime)z.JRCVD_DateTime.Value.Date, (DateTime)jobCount.RxDate.Date) == 0).Count() / Convert.ToDouble(jobCount.Total)));
                    kpiCollection.Add(kpiItem);
                }
                return kpiCollection;
            }

            public static KPIReportCollection GetLossesByWeek(UnitOfWorkMC unitOfWork, int? WeeksBack, int OperatorTypeID)
            {
                EasyLinkBusinessServices EBServices = new EasyLinkBusinessServices(unitOfWork);
                List<EHAJobView> jobs = GetACLosses(unitOfWork, WeeksBack, OperatorTypeID);

                var JobsByWeek = from JV in jobs
                                 orderby JV.JRCVD_DateTime descending
                                 group JV by GetISOWeek((DateTime)JV.JRCVD_DateTime) into a
                                 select new
                                 {
                                     RxDate = a.First().JRCVD_DateTime.GetValueOrDefault().Date,
                                     Total = a.Count()
                                 };


                KPIReportCollection kpiCollection = new KPIReportCollection();
                foreach (var jobCount in JobsByWeek)
                {
                    KPIReportItem kpiItem = new KPIReportItem();
                    kpiItem.ItemType = "By Date";
                    kpiItem.Label = "<table><tr><td style='min-width: 150px;'>" + jobCount.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>WE " + jobCount.RxDate.ToString("dd MMM yyyy") + "</td></tr></table>";
                    kpiItem.ItemCount = jobCount.Total;
                    kpiItem.PercentOfTotalOrTarget = new decimal(Convert.ToDouble(jobCount.Total) / jobs.Count);
                    kpiItem.KPIMeasure = Convert.ToDecimal((jobCount.Total == 0) ? 0 : (jobs.Where(z => GetISOWeek(z.JRCVD_DateTime.GetValueOrDefault()) == GetISOWeek(jobCount.RxDate.Date)).Count() / Convert.ToDouble(jobCount.Total)));
                    kpiCollection.Add(kpiItem);
                }
                return kpiCollection;
            }

            public static KPIReportCollection GetLossesByMonth(UnitOfWorkMC unitOfWork, int? WeeksBack, int OperatorTypeID)
            {
                EasyLinkBusinessServices EBServices = new EasyLinkBusinessServices(unitOfWork);
                List<EHAJobView> jobs = GetACLosses(unitOfWork, WeeksBack, OperatorTypeID);

                var JobsByMonth = from JV in jobs
                                 orderby JV.JRCVD_DateTime descending
                                 group JV by new { JV.JRCVD_DateTime.GetValueOrDefault().Year, JV.JRCVD_DateTime.GetValueOrDefault().Month } into a
                                 select new
                                 {
                                     RxDate = new DateTime(a.Key.Year, a.Key.Month, 1),
                                     Total = a.Count()
                                 };


                KPIReportCollection kpiCollection = new KPIReportCollection();
                foreach (var jobCount in JobsByMonth)
                {
                    KPIReportItem kpiItem = new KPIReportItem();
                    kpiItem.ItemType = "By Date";
                    kpiItem.Label = "<table><tr><td style='min-width: 150px;'>" + jobCount.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>" + jobCount.RxDate.ToString("MMMM") + "</td></tr></table>";
                    kpiItem.ItemCount = jobCount.Total;
                    kpiItem.PercentOfTotalOrTarget = new decimal(Convert.ToDouble(jobCount.Total) / jobs.Count);
                    kpiItem.KPIMeasure = Convert.ToDecimal((jobCount.Total == 0) ? 0 : (jobs.Where(z =>  z.JRCVD_DateTime.GetValueOrDefault().Year == jobCount.RxDate.Year 
                                                                                                                && z.JRCVD_DateTime.GetValueOrDefault().Month == jobCount.RxDate.Month).Count() / Convert.ToDouble(jobCount.Total)));
                    kpiCollection.Add(kpiItem);
                }
                return kpiCollection;
            }

            public static KPIReportCollection GetLossesByQTR(UnitOfWorkMC unitOfWork, int? WeeksBack, int OperatorTypeID)
            {
                EasyLinkBusinessServices EBServices = new EasyLinkBusinessServices(unitOfWork);
                List<EHAJobView> jobs = GetACLosses(unitOfWork, WeeksBack, OperatorTypeID);

                var JobsByQTR = from JV in jobs
                                  orderby JV.JRCVD_DateTime descending
                                  group JV by new { JV.JRCVD_DateTime.GetValueOrDefault().Year, QTR = GetQuarter(JV.JRCVD_DateTime.GetValueOrDefault().Month) } into a
                                  select new
                                  {
                                      RxDate = new DateTime(a.Key.Year, (a.Key.QTR - 1) * 3 + 1, 1),
                                      Total = a.Count()
                                  };


                KPIReportCollection kpiCollection = new KPIReportCollection();
                foreach (var jobCount in JobsByQTR)
                {
                    KPIReportItem kpiItem = new KPIReportItem();
                    kpiItem.ItemType = "By Date";
                    kpiItem.Label = "<table><tr><td style='min-width: 180px;'>" + jobCount.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>Q" + GetQuarter(jobCount.RxDate.Month).ToString() + "</td></tr></table>";
                    kpiItem.ItemCount = jobCount.Total;
                    kpiItem.PercentOfTotalOrTarget = new decimal(Convert.ToDouble(jobCount.Total) / jobs.Count);
                    kpiItem.KPIMeasure = Convert.ToDecimal((jobCount.Total == 0) ? 0 : (jobs.Where(z => z.JRCVD_DateTime.GetValueOrDefault().Year == jobCount.RxDate.Year && 
                                                                                                        GetQuarter(z.JRCVD_DateTime.GetValueOrDefault().Month) == GetQuarter(jobCount.RxDate.Date.Month)).Count() / Convert.ToDouble(jobCount.Total)));
                    kpiCollection.Add(kpiItem);
                }
                return kpiCollection;
            }

            public static KPIReportCollection GetLossesByZone(UnitOfWorkMC unitOfWork, int? WeeksBack, int OperatorTypeID)
            {
                EasyLinkBusinessServices EBServices = new EasyLinkBusinessServices(unitOfWork);
                List<EHAJobView> jobs = GetACLosses(unitOfWork, WeeksBack, OperatorTypeID);

                var JobsByZone = from JV in jobs
                                 join s in unitOfWork.context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb.DefaultIfEmpty() on JV.SuburbID equals (int?)s.ID
                                 join Z in unitOfWork.context<EasyBuildCoreEntities>().MenuZone.DefaultIfEmpty() on s.ZoneID equals (int?)Z.ID
                                 orderby Z.Name
                                 group new { Z } by new { Z.Name} into a
                                 select new
                                 {
                                     Zone = a.Key.Name,
                                     Total = a.Count()
                                 };


                KPIReportCollection kpiCollection = new KPIReportCollection();
                foreach (var jobCount in JobsByZone)
                {
                    KPIReportItem kpiItem = new KPIReportItem();
                    kpiItem.ItemType = "Zone";
                    kpiItem.Label = jobCount.Zone;
                    kpiItem.ItemCount = jobCount.Total;
                    kpiItem.PercentOfTotalOrTarget = new decimal(Convert.ToDouble(jobCount.Total) / jobs.Count);
                    kpiItem.KPIMeasure = Convert.ToDecimal((jobCount.Total == 0) ? 0 : (
                            (from JV in jobs
                             join s in unitOfWork.context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb.DefaultIfEmpty() on JV.SuburbID equals (int?)s.ID
                             join Z in unitOfWork.context<EasyBuildCoreEntities>().MenuZone.DefaultIfEmpty() on s.ZoneID equals (int?)Z.ID
                             select new { JV, s, Z }).Where(q => Operators.CompareString(q.Z.Name, jobCount.Zone, false) == 0).Count() / Convert.ToDouble(jobCount.Total)));
                    kpiCollection.Add(kpiItem);
                }
                return kpiCollection;
            }
        }

        public class Dates
        {
            public DateTime Today { get; set; } = DateTime.Now.Date;
            public DateTime Tomorrow { get; set; }  = DateTime.Now.Date.AddDays(1);            
            public DateTime Yesterday { get; set; } = DateTime.Now.Date.AddDays(-1);            
            public DateTime YearStart { get; set; } = new DateTime(DateTime.Now.Date.Year, 1, 1);            
            public DateTime MonthStart { get; set; } = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1);
            public DateTime PreviousMonthStart { get; set; } = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1).AddMonths(-1);
            public DateTime WeekStart { get; set; }
            public DateTime PreviousWeekStart { get; set; }
        }

        public KPIReportCollection KPIByJobType(UnitOfWorkMC unitOfWork, Dates dates)
        {
            EasyLinkBusinessServices EBServices = new EasyLinkBusinessServices(unitOfWork);
            List<EHAJobView> jobs = GetEHAJobs(unitOfWork);
            

            var JobsByTypeAll = from JV in jobs
                             group JV by new { JV.JobTypeID } into a
                             select new
                             {
                                 JobTypeID = a.Key.JobTypeID,
                                 Jobs = a,
                                 Total = a.Count()
                             };

            List<EHAJobView> JobsToday = new List<EHAJobView>();
            List<EHAJobView> JobsYesterday = new List<EHAJobView>();
            List<EHAJobView> JobsWeek = new List<EHAJobView>();
            List<EHAJobView> JobsPreviousWeek = new List<EHAJobView>();
            List<EHAJobView> JobsMonth = new List<EHAJobView>();
            List<EHAJobView> JobsPreviousMonth = new List<EHAJobView>();
            List<EHAJobView> JobsYear = new List<EHAJobView>();

            KPIReportCollection kpiCollection = new KPIReportCollection();
            foreach (var jobCounts in JobsByTypeAll)
            {
                KPIReportItem kpiItem = new KPIReportItem();
                kpiItem.ItemType = "JobType";
                switch (jobCounts.JobTypeID)
                {
                    case 0:
                        kpiItem.Label = "Poles";
                        break;
                    case 1:
                        kpiItem.Label = "Wires";
                        break;
                    case 2:
                        kpiItem.Label = "Poles Support";
                        break;
                    case 3:
                        kpiItem.Label = "OPA";
                        break;
                    case 4:
                        kpiItem.Label = "Other";
                        break;
                    default:
                        kpiItem.Label = "";
                        break;
                }
                kpiItem.ItemCount = jobCounts.Total;
                kpiItem.PercentOfTotalOrTarget = new decimal(Convert.ToDouble(jobCounts.Total) / jobs.Count);
                JobsToday = jobs.Where(JV => JV.JRCVD_DateTime >= dates.Today && JV.JRCVD_DateTime < dates.Tomorrow).ToList();
                JobsYesterday = jobs.Where(JV => JV.JRCVD_DateTime >= dates.Yesterday && JV.JRCVD_DateTime < dates.Today).ToList();
                JobsWeek = jobs.Where(JV => JV.JRCVD_DateTime >= dates.WeekStart && JV.JRCVD_DateTime < dates.Tomorrow).ToList();
                JobsPreviousWeek = jobs.Where(JV => JV.JRCVD_DateTime >= dates.PreviousWeekStart && JV.JRCVD_DateTime < dates.WeekStart).ToList();
                JobsMonth = jobs.Where(JV => JV.JRCVD_DateTime >= dates.MonthStart && JV.JRCVD_DateTime < dates.Tomorrow).ToList();
                JobsPreviousMonth = jobs.Where(JV => JV.JRCVD_DateTime >= dates.PreviousMonthStart && JV.JRCVD_DateTime < dates.MonthStart).ToList();
                JobsYear = jobs.Where(JV => JV.JRCVD_DateTime >= dates.YearStart && JV.JRCVD_DateTime < dates.Tomorrow).ToList();
                kpiItem.KPIMeasure = Convert.ToDecimal((jobCounts.Total == 0) ? 0 : (
                    (jobs.Where(JV => JV.JobTypeID == jobCounts.JobTypeID).Count()) / Convert.ToDouble(jobCounts.Total)));
                kpiCollection.Add(kpiItem);
            }

            return kpiCollection;
        }

        public static int GetQuarter(int month)
        {
            int Quarter = (month - 1) / 3;
            return Quarter + 1;
        }
    }
}
