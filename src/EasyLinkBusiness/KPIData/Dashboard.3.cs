using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.VisualBasic;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {

        #region Quoted Works

        private partial class QuotedWorks
        {

            public static int GetQuoteInTimeReportStats(ref KPIRecord KPIReport, DateTime startDate, DateTime endDate, int clientID, int VendorID, EasyLinkGlobals.Enums.KPIFrequency freq, int GroupID, int SuburbCategoryID)
            {


                using (var unitOfWork = new DataAccess.UnitOfWorkMC())
                {
                    var KPIRepository = new DataAccess.Repository.KPI.KPIRepository(unitOfWork);
                    var jRepo = new DataAccess.Repository.Job.JobRepository(unitOfWork);
                    var CompanyRepo = new DataAccess.Repository.EasyBuild.CompanyRepository(unitOfWork);

                    KPIReport.CompanyID = CompanyRepo.GetCompanyIDByClientCompanyID(clientID);

                    var quotedWorksList = jRepo.GetQuery().Where(JV => JV.ClientCompanyID.HasValue
                                                                 && JV.WorkTypeID.HasValue
                                                                 && JV.JRCVD_DateTime.HasValue
                                                                 && JV.ClientCompanyID.Value == clientID
                                                                 && JV.WorkTypeID.Value == 2
                                                                 && JV.JC_Code != "CANCEL"
                                                                 && JV.JRCVD_DateTime.Value >= startDate
                                                                 && JV.JRCVD_DateTime.Value < endDate)
                                                                  .ToList();

                    var quoteInTimeBaseList = KPIRepository.GetQuotedWorksProvidedQuoteInTimeBaseQuery(clientID, GroupID, SuburbCategoryID)
                                                            .Where(JV => JV.JRCVD_DateTime.Value >= startDate
                                                                   && JV.JRCVD_DateTime.Value < endDate)
                                                                   .ToList();


                    var ktarget = new ClientKPI(KPIReport.KPIID, clientID);
                    ktarget.Load();
                    decimal? totalTarget = ktarget.Target;

                    // First row of report will always be across full requested range
                    KPIReport.ReportStatistics = new List<KPIReportItem>();
                    KPIReport.ReportStatistics.Add(new KPIReportItem
                    {
                        ItemType = "Full Range",
                        Label = "Across Full Selected Range",
                        ItemCount = quotedWorksList.Count,
                        PercentOfTotalOrTarget = totalTarget,
                        KPIMeasure = quotedWorksList.Count == 0 ? 0m : (decimal)((double)quoteInTimeBaseList.Count / quotedWorksList.Count)
                    });


                    // Break the data per job type
                    var groupsList = (from r in quotedWorksList
                                      group r by r.JobTypeID into g
                                      select new
                                      {
                                          JobTypeID = (int)g.Key,
                                          Total = g.Count()
                                      }).ToList();

                    foreach (var stat in groupsList)
                    {

                        MenuEHAJobType jType = jRepo.GetJobTypeByID(stat.JobTypeID);
                        string jName = jType == null ? "NO JOB TYPE" : jType.Code;

                        KPIReport.ReportStatistics.Add(new KPIReportItem
                        {
                            ItemType = "Job Type",
                            Label = jName,
                            ItemCount = stat.Total,
                            PercentOfTotalOrTarget = new decimal((double)stat.Total / quotedWorksList.Count),
                            KPIMeasure = stat.Total == 0 ? 0m : (decimal)((double)quoteInTimeBaseList.Where(JV => JV.JobTypeID == stat.JobTypeID).Count() / stat.Total)
                        });
                    }



                    // Break by the selected frequency
                    IEnumerable<KPIReportItem> result = null;
                    switch (freq)
                    {
                        case EasyLinkGlobals.Enums.KPIFrequency.DateSpecifiedAllIn:
                            result = quotedWorksList.GroupBy(JV => JV.JRCVD_Date,
                                                             (k, j) => new { k, Total = j })
                                                             .Select(r => new { Label = r.k, Count = r.Total.Count() })
                                                             .OrderBy(r => r.Label).ToList()
                                                             .Select(JV => new KPIReportItem
                                                             {
                                                                 Label = JV.Label.ToString(),
                                                                 ItemCount = JV.Count,
                                                                 KPIMeasure = JV.Count == 0 ? 0m : (decimal)((double)quoteInTimeBaseList.Where(q => q.JRCVD_Date == JV.Label).Count() / JV.Count)
                                                             });
                            break;

                        case EasyLinkGlobals.Enums.KPIFrequency.Monthly:
                            result = quotedWorksList.GroupBy(JV => JV.JRCVD_DateTime.Value.Year * 100 + JV.JRCVD_DateTime.Value.Month,
                                                             (k, j) => new { k, Total = j })
                                                             .Select(r => new { Label = r.k, Count = r.Total.Count() })
                                                             .OrderBy(r => r.Label).ToList()
                                                             .Select(JV => new KPIReportItem
                                                             {
                                                                 Label = (JV.Label % 100).ToString(),
                                                                 ItemCount = JV.Count,
                                                                 KPIMeasure = JV.Count == 0 ? 0m : (decimal)((double)quoteInTimeBaseList.Where(q => q.JRCVD_DateTime.Value.Year * 100 + q.JRCVD_DateTime.Value.Month == JV.Label).Count() / JV.Count)
                                                             });
                            break;

                        case EasyLinkGlobals.Enums.KPIFrequency.Weekly:
                            result = quotedWorksList.GroupBy(JV => JV.JRCVD_DateTime.Value.Year * 100 + DateAndTime.DatePart(DateInterval.WeekOfYear, JV.JRCVD_DateTime.Value),
                                                                                         (k, j) => new { k, Total = j })
                                                                                         .Select(r => new { Label = r.k, Count = r.Total.Count() })
                                                                                         .OrderBy(r => r.Label).ToList()
                                                                                         .Select(JV => new KPIReportItem
                                                                                         {
                                                                                             Label = (JV.Label % 100).ToString(),
                                                                                             ItemCount = JV.Count,
                                                                                             KPIMeasure = JV.Count == 0 ? 0m : (decimal)((double)quoteInTimeBaseList.Where(q => q.JRCVD_DateTime.Value.Year * 100 + DateAndTime.DatePart(DateInterval.WeekOfYear, q.JRCVD_DateTime.Value) == JV.Label).Count() / JV.Count)
                                                                                         });
                            break;

                        case EasyLinkGlobals.Enums.KPIFrequency.Quarterly:
                            result = quotedWorksList.GroupBy(JV => JV.JRCVD_DateTime.Value.Year * 10 + GetQuarter(JV.JRCVD_DateTime.Value.Month),
                                                             (k, j) => new { k, Total = j })
                                                             .Select(r => new { Label = r.k, Count = r.Total.Count() })
                                                             .OrderBy(r => r.Label).ToList()
                                                             .Select(JV => new KPIReportItem
                                                             {
                                                                 Label = (JV.Label % 10).ToString(),
                                                                 ItemCount = JV.Count,
                                                                 KPIMeasure = JV.Count == 0 ? 0m : (decimal)((double)quoteInTimeBaseList.Where(q => q.JRCVD_DateTime.Value.Year * 10 + GetQuarter(q.JRCVD_DateTime.Value.Month) == JV.Label).Count() / JV.Count)
                                                             });
                            break;
                    }
                    KPIReport.ReportStatistics.AddRange(result);


                    // Break the data by zone

                    IEnumerable<KPIReportItem> providedBy = quotedWorksList.Join(unitOfWork.context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb.DefaultIfEmpty(),
                                    j => (int?)j.SuburbID,
                                    c => (int?)c.ID,
                                    (eh, co) => new { MenEHAJobView = eh, MenuCountryStateCitySuburb = co })
                                    .Join(unitOfWork.context<EasyBuildCoreEntities>().MenuZone.DefaultIfEmpty(),
                                               jc => (int?)jc.MenuCountryStateCitySuburb.ZoneID,
                                               z => (int?)z.ID,
                                               (mc, mz) => new { mz.ID, Zone = mz.Name })
                                    .GroupBy(mc => mc.Zone, c => c)
                                    .Select(c => new { Labelgrp = c.Key, Total = c.Count() }).ToList()
                                    .Select(jv => new KPIReportItem
                                    {
                                        Label = jv.Labelgrp,
                                        ItemCount = jv.Total,
                                        KPIMeasure = jv.Total == 0 ? 0m : (decimal)((double)quoteInTimeBaseList.Join(unitOfWork.context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb,
                                                                                                                        q => (int?)q.SuburbID,
                                                                                                                        s => (int?)s.ID,
                                                                                                                        (q, s) => s)
                                                                                                                  .Join(unitOfWork.context<EasyBuildCoreEntities>().MenuZone,
                                                                                                                        s => (int?)s.ZoneID,
                                                                                                                        z => (int?)z.ID,
                                                                                                                        (s, z) => z.Name)
                                                                                                                  .Count(zone => zone == jv.Labelgrp) / jv.Total)
                                    });

                    KPIReport.ReportStatistics.AddRange(providedBy);


                }

                return 1;
            }

        }

        #endregion
    }
}
