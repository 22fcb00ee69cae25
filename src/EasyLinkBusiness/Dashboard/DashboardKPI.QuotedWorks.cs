using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.KPI;
using EasyLinkBusiness.KPIData;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EasyLinkBusiness.KPIData
{        
    public partial class Dashboard
    {

        private partial class QuotedWorks
        {
            public static int GetQuotedWorksSalesConversionReportStats(ref Dashboard.KPIRecord KPIReport, DateTime startDate, DateTime endDate, int clientID, int VendorID, KPIFrequency freq, int GroupID, int SuburbCategoryID)
            {
                using (var unitOfWork = new UnitOfWorkMC())
                {
                    var KPIRepository = new KPIRepository(unitOfWork);
                    var jobRepository = new JobRepository(unitOfWork);
                    var companyRepository = new CompanyRepository(unitOfWork);
                    var allQuotedJobs = jobRepository.GetQuery().Where(JV => JV.ClientCompanyID.HasValue && JV.JRCVD_DateTime.HasValue && JV.WorkTypeID.HasValue && JV.ClientCompanyID.Value== clientID && JV.WorkTypeID.Value==2 && String.Compare(JV.JC_Code,"CANCEL",false) != 0 && JV.JRCVD_DateTime.Value>=startDate && JV.JRCVD_DateTime.Value<endDate).ToList();
                    var convertedQuotedJobs = KPIRepository.GetQuotedWorksSalesConversionBaseQuery(clientID, GroupID, SuburbCategoryID).Where(JV => JV.JRCVD_DateTime.Value >= startDate && JV.JRCVD_DateTime.Value < endDate).ToList();
                    //get the KPI target, to use as well if available
                    var clientKPI = new ClientKPI(KPIReport.KPIID, clientID);
                    clientKPI.Load();
                    var target = clientKPI.Target;

                    KPIReport.CompanyID = companyRepository.GetCompanyIDByClientCompanyID(clientID);
                    //create the main stats
                    KPIReport.ReportStatistics = new List<KPIReportItem>();
                    //full range
                    // Total Quoted works, Total Quoted Works converted, % conversion rate
                    KPIReport.ReportStatistics.Add(new KPIReportItem
                    {
                        ItemType = "Full Range",
                        Label = "Across Full Selected Range",
                        ItemCount = allQuotedJobs.Count,
                        PercentOfTotalOrTarget = target,
                        KPIMeasure = Conversions.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(allQuotedJobs.Count == 0, 0, (double)convertedQuotedJobs.Count / allQuotedJobs.Count))
                    });

                    //broken up into job types
                    //JobType so we can always get all Job Types, regardless of if there are Quote works for that particular jobtype
                    //Otherwise, since we're searching only Quote jobs (WorkTypeID=2), than will only show those
                    //Current implementation will show the proportion for each JobType as % of total for all job types, but separated into individual items
                    foreach (var group in allQuotedJobs.GroupBy(jt => jt.JobTypeID, JV => JV).ToList().Select(gr => new { JobTypeID = gr.Key, Total = gr.Count() }))
                    {
                        var jobType = jobRepository.GetJobTypeByID(group.JobTypeID ?? 0);
                        var jobTypeCode = (jobType == null ? "NO JOB TYPE" : jobType.Code);

                        KPIReport.ReportStatistics.Add(new KPIReportItem
                        {
                            ItemType = "Job Type",
                            Label = jobTypeCode,
                            ItemCount = group.Total,
                            PercentOfTotalOrTarget = new decimal((double)group.Total / allQuotedJobs.Count),
                            KPIMeasure = Conversions.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(group.Total == 0, 0, (double)convertedQuotedJobs.Count(JV => JV.JobTypeID == group.JobTypeID) / group.Total))
                        });

                    }

                    IEnumerable<KPIReportItem> dateResults = null; //initialise to nothing
                    //for the date/time series analysis
                    switch (freq)
                    {
                        //day
                        case KPIFrequency.Daily:
                            {
                                dateResults = from jv in allQuotedJobs.GroupBy(jv => jv.JRCVD_DateTime.Value.Date, jv => jv).Select(gr => new { Date = gr.Key, Total = gr.Count() }).ToList().OrderBy(gr => gr.Date)
                                              select new KPIReportItem
                                              {
                                                  ItemType = "By Day",
                                                  Label = jv.Date.Date.ToShortDateString(),
                                                  ItemCount = jv.Total,
                                                  PercentOfTotalOrTarget = new decimal((double)jv.Total / allQuotedJobs.Count),
                                                  KPIMeasure = Conversions.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(jv.Total == 0, 0, (double)convertedQuotedJobs.Count(cqj => jv.Date == cqj.JRCVD_DateTime.Value.Date) / jv.Total))
                                              };

                                break;
                            }
                        //week
                        case KPIFrequency.Weekly:
                            {
                                dateResults = from jv in allQuotedJobs.GroupBy(jv => jv.JRCVD_DateTime_Week.Value, jv => jv).Select(gr => new { YearWeek = gr.Key, Total = gr.Count() }).ToList().OrderBy(gr => gr.YearWeek)
                                              select new KPIReportItem
                                              {
                                                  ItemType = "By Week",
                                                  Label = jv.YearWeek.ToString(),
                                                  ItemCount = jv.Total,
                                                  PercentOfTotalOrTarget = new decimal((double)jv.Total / allQuotedJobs.Count),
                                                  KPIMeasure = Conversions.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(jv.Total == 0, 0, (double)convertedQuotedJobs.Where(cqj => jv.YearWeek == cqj.JRCVD_DateTime_Week.Value).Count() / jv.Total))
                                              };
                                break;
                            }
                        //month
                        case KPIFrequency.Monthly:
                            {
                                dateResults = from jv in allQuotedJobs.GroupBy(jv => jv.JRCVD_DateTime_Month.Value, jv => jv).Select(gr => new { YearMonth = gr.Key, Total = gr.Count() }).ToList().OrderBy(gr => gr.YearMonth)
                                              select new KPIReportItem
                                              {
                                                  ItemType = "By Month",
                                                  Label = jv.YearMonth.ToString(),
                                                  ItemCount = jv.Total,
                                                  PercentOfTotalOrTarget = new decimal((double)jv.Total / allQuotedJobs.Count),
                                                  KPIMeasure = Conversions.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(jv.Total == 0, 0, (double)convertedQuotedJobs.Where(cqj => jv.YearMonth == cqj.JRCVD_DateTime_Month).Count() / jv.Total))
                                              };
                                break;
                            }
                        //quarter
                        case KPIFrequency.Quarterly:
                            {
                                dateResults = from jv in allQuotedJobs.GroupBy(jv => new { JRCVD_DateTime_Quarter = jv.JRCVD_DateTime_Quarter.Value, JRCVD_DateTime_Year = jv.JRCVD_DateTime_Year.Value }, jv => jv).Select(gr => new { YearQuarter = gr.Key, Total = gr.Count() }).ToList()
                                                .OrderBy(gr => gr.YearQuarter.JRCVD_DateTime_Year).ThenBy(gr => gr.YearQuarter.JRCVD_DateTime_Quarter)
                                              select new KPIReportItem
                                              {
                                                  ItemType = "By Quarter",
                                                  Label = jv.YearQuarter.JRCVD_DateTime_Year.ToString() + " " + jv.YearQuarter.JRCVD_DateTime_Quarter.ToString(),
                                                  ItemCount = jv.Total,
                                                  PercentOfTotalOrTarget = new decimal((double)jv.Total / allQuotedJobs.Count),
                                                  KPIMeasure = Conversions.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(jv.Total == 0, 0, (double)convertedQuotedJobs.Where(cqj => jv.YearQuarter.JRCVD_DateTime_Year == cqj.JRCVD_DateTime_Year && jv.YearQuarter.JRCVD_DateTime_Quarter == cqj.JRCVD_DateTime_Quarter).Count() / jv.Total))
                                              };
                                break;
                            }
                        //year
                        case KPIFrequency.Yearly:
                            {
                                dateResults = from jv in allQuotedJobs.GroupBy(jv => jv.JRCVD_DateTime_Year.Value, jv => jv).Select(gr => new { YearKey = gr.Key, Total = gr.Count() }).ToList().OrderBy(gr => gr.YearKey)
                                              select new KPIReportItem
                                              {
                                                  ItemType = "By Year",
                                                  Label = jv.YearKey.ToString(),
                                                  ItemCount = jv.Total,
                                                  PercentOfTotalOrTarget = new decimal((double)jv.Total / allQuotedJobs.Count),
                                                  KPIMeasure = Conversions.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(jv.Total == 0, 0, (double)convertedQuotedJobs.Where(cqj => jv.YearKey == cqj.JRCVD_DateTime_Year).Count() / jv.Total))
                                              };
                                break;
                            }
                    }

                    KPIReport.ReportStatistics.AddRange(dateResults);

                    //for zones
                    var dayOfWeekResults = allQuotedJobs.GroupJoin(unitOfWork.context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb, JobView => JobView.SuburbID, Suburb => (int?)Suburb.ID, (JobView, Suburb) => new { JobView = JobView, Suburb = Suburb.FirstOrDefault() }).GroupJoin(unitOfWork.context<EasyBuildCoreEntities>().MenuZone, JobView_Suburb => JobView_Suburb.Suburb == null ? null : (int?)JobView_Suburb.Suburb.ZoneID, Zone => (int?)Zone.ID, (JobView_Suburb, Zone) => new { YearWeek = JobView_Suburb.JobView.JRCVD_DateTime_Week.Value, Zone = Zone.Select(z => z.Name).FirstOrDefault() ?? "None" });

                    var dowRes2 = from dwRes in dayOfWeekResults.GroupBy(DW => DW.Zone, gr => gr).Select(gr => new { Zone = gr.Key, Total = gr.Count() }).ToList()
                                  select new KPIReportItem
                                  {
                                      ItemType = "Zone",
                                      Label = dwRes.Zone,
                                      ItemCount = dwRes.Total,
                                      PercentOfTotalOrTarget = new decimal((double)dwRes.Total / allQuotedJobs.Count)
                                  };

                    KPIReport.ReportStatistics.AddRange(dowRes2);
                }
                return 1;
            }
        }
    }
}
