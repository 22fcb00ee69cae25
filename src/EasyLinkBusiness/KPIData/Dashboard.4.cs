using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using EasyLinkBusiness.Models;
using System.Data.Entity.Migrations;
using EasyLinkBusiness.DataAccess;
using System.Data.Sql;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {

        private partial class QuotedWorks
        {

            public List<KPIReport> QuotedWork_QuotesByDate()
            {

                var uow = new UnitOfWorkMC();

                List<EHAJobView> list = GetEHAJobViews(new Expression<Func<EHAJobView, bool>>[]
    {
        (EHAJobView x) => !string.IsNullOrEmpty(x.CurrentStatus) && x.CurrentStatus.ToLower() == "received",
        (EHAJobView x) => x.JobTypeID == 5
    }).ToList<EHAJobView>();

                var reportItems = new List<KPIReportItem>();
                var reports = new List<KPIReport>();

                var ent = new EHAJobView();
                ent.JRCVD_DateTime = DateTime.Now.AddDays(1);
                list.Add(ent);

                var filterList = list.Select(x => new
                {
                    RxDate = x.JRCVD_DateTime,

                    EntCount = 0

                }).GroupBy(x => x.RxDate.GetValueOrDefault().Date)
                    .Select(a => new
                    {
                        RxDate = a.Max(b => b.RxDate).GetValueOrDefault().Date,
                        Total = a.Count()
                    })
                    .ToList();

                reportItems = filterList
                    .Select(x => new KPIReportItem
                    {
                        ItemType = "By Date",
                        Label = "<table><tr><td style='min-width: 150px;'>" + x.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>" + x.RxDate.ToString("MMMM") + "</td><td style='min-width: 150px;'>" + x.RxDate.ToString("dd") + "</td></tr></table>",
                        ItemCount = x.Total,
                        PercentOfTotalOrTarget = new decimal((double)x.Total / (double)list.Count),
                        KPIMeasure = Conversions.ToDecimal(Interaction.IIf(x.Total == 0, 0, (double)list.Where(z => DateTime.Compare(z.JRCVD_DateTime.Value.Date, x.RxDate.Date) == 0).Count() / x.Total))
                    })
                    .OrderByDescending(z => z.PercentOfTotalOrTarget)
                    .ToList();

                var kpiReport = new KPIReport
                {
                    ReportTitle = "Nbr of Quotes By Year/Month/Day",
                    Results = reportItems,
                    ScalarResult = 0,
                    ScalarResultString = ""
                };
                reports.Add(kpiReport);

                //JRCVD_DateTime
                filterList = list.Select(x => new
                {
                    RxDate = x.JRCVD_DateTime,

                    EntCount = 0

                }).GroupBy(x => Dashboard.GetISOWeek(x.RxDate.GetValueOrDefault()))
                    .Select(a => new
                    {
                        RxDate = a.Max(b => b.RxDate).GetValueOrDefault().Date,
                        Total = a.Count()
                    })
                    .ToList();

                reportItems = filterList
                    .Select(x => new KPIReportItem
                    {
                        ItemType = "By Date",
                        Label = "<table><tr><td style='min-width: 150px;'>" + x.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>WE " + x.RxDate.ToString("dd MMM yyyy") + "</td></tr></table>",
                        ItemCount = x.Total,
                        PercentOfTotalOrTarget = new decimal((double)x.Total / (double)list.Count),
                        KPIMeasure = Conversions.ToDecimal(Interaction.IIf(x.Total == 0, 0, (double)list.Where(z => Dashboard.GetISOWeek(z.JRCVD_DateTime.GetValueOrDefault()) == Dashboard.GetISOWeek(x.RxDate.Date)).Count() / x.Total))
                    })
                    .OrderByDescending(z => z.PercentOfTotalOrTarget)
                    .ToList();

                kpiReport = new KPIReport
                {
                    ReportTitle = "Nbr of Quotes By Year/Week",
                    Results = reportItems,
                    ScalarResult = 0,
                    ScalarResultString = ""
                };
                reports.Add(kpiReport);

                //JRCVD_DateTime
                filterList = list.Select(x => new
                {
                    RxDate = x.JRCVD_DateTime,

                    EntCount = 0

                }).GroupBy(x => new { x.RxDate.GetValueOrDefault().Year, x.RxDate.GetValueOrDefault().Month })
                    .Select(a => new
                    {
                        RxDate = a.Max(b => b.RxDate).GetValueOrDefault().Date,
                        Total = a.Count()
                    })
                    .ToList();

                reportItems = filterList
                    .Select(x => new KPIReportItem
                    {
                        ItemType = "By Date",
                        Label = "<table><tr><td style='min-width: 150px;'>" + x.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>" + x.RxDate.ToString("MMMM") + "</td></tr></table>",
                        ItemCount = x.Total,
                        PercentOfTotalOrTarget = new decimal((double)x.Total / (double)list.Count),
                        KPIMeasure = Conversions.ToDecimal(Interaction.IIf(x.Total == 0, 0, (double)list.Where(z => z.JRCVD_DateTime.GetValueOrDefault().Year == x.RxDate.Year && z.JRCVD_DateTime.GetValueOrDefault().Month == x.RxDate.Month).Count() / x.Total))
                    })
                    .OrderByDescending(z => z.PercentOfTotalOrTarget)
                    .ToList();

                kpiReport = new KPIReport
                {
                    ReportTitle = "Nbr of Quotes By Year/Month",
                    Results = reportItems,
                    ScalarResult = 0,
                    ScalarResultString = ""
                };
                reports.Add(kpiReport);

                //JRCVD_DateTime
                filterList = list.Select(x => new
                {
                    RxDate = x.JRCVD_DateTime,

                    EntCount = 0

                }).GroupBy(x => new { x.RxDate.GetValueOrDefault().Year, Quarter = Dashboard.GetQuarter(x.RxDate.GetValueOrDefault().Month) })
                    .Select(a => new
                    {
                        RxDate = a.Max(b => b.RxDate).GetValueOrDefault().Date,
                        Total = a.Count()
                    })
                    .ToList();

                reportItems = filterList
                    .Select(x => new KPIReportItem
                    {
                        ItemType = "By Date",
                        Label = "<table><tr><td style='min-width: 180px;'>" + x.RxDate.ToString("yyyy") + "</td><td style='min-width: 150px;'>Q" + Conversions.ToString(Dashboard.GetQuarter(x.RxDate.Month)) + "</td></tr></table>",
                        ItemCount = x.Total,
                        PercentOfTotalOrTarget = new decimal((double)x.Total / (double)list.Count),
                        KPIMeasure = Conversions.ToDecimal(Interaction.IIf(x.Total == 0, 0, (double)list.Where(z => z.JRCVD_DateTime.GetValueOrDefault().Year == x.RxDate.Year && Dashboard.GetQuarter(z.JRCVD_DateTime.GetValueOrDefault().Month) == Dashboard.GetQuarter(x.RxDate.Date.Month)).Count() / x.Total))
                    })
                    .OrderByDescending(z => z.PercentOfTotalOrTarget)
                    .ToList();

                kpiReport = new KPIReport
                {
                    ReportTitle = "Nbr of Quotes By Year/Quarter",
                    Results = reportItems,
                    ScalarResult = 0,
                    ScalarResultString = ""
                };
                reports.Add(kpiReport);

                var menuCountryStateCitySuburbs = uow.context<EasyLinkBusiness.Models.EasyBuildCoreEntities>().MenuCountryStateCitySuburb.DefaultIfEmpty();

                //nbr of estimate by zone

                var list2 = list.Join(menuCountryStateCitySuburbs, bq => bq.SuburbID, s => (int?)s.ID, (bq, s) => new { bq, s })
                    .Join(uow.context<EasyLinkBusiness.Models.EasyBuildCoreEntities>().MenuZone.DefaultIfEmpty(), a => a.s.ZoneID, Z => (int?)Z.ID, (a, Z) => new { a.bq, a.s, Z });

                var zoneFilterList = list2.Select(x => new { Zone = x.Z.Name, EntCount = 0 })
                .GroupBy(x => x.Zone).Select(x => new
                {
                    Zone = x.Max(a => a.Zone),
                    Total = x.Count()
                }).OrderByDescending(x => x.Total)
                .ToList();

                reportItems = zoneFilterList
                    .Select(x => new KPIReportItem
                    {
                        ItemType = "Zone",
                        Label = x.Zone,
                        ItemCount = x.Total,
                        PercentOfTotalOrTarget = new decimal((double)x.Total / (double)list.Count),
                        KPIMeasure = Conversions.ToDecimal(
                            Interaction.IIf(x.Total == 0, 0, (double)list
                                .Join(uow.context<EasyLinkBusiness.Models.EasyBuildCoreEntities>().MenuCountryStateCitySuburb.DefaultIfEmpty(), bq => bq.SuburbID, s => (int?)s.ID, (bq, s) => new { bq, s })
                                .Join(uow.context<EasyLinkBusiness.Models.EasyBuildCoreEntities>().MenuZone.DefaultIfEmpty(), a => a.s.ZoneID, Z => (int?)Z.ID, (a, Z) => new { a.bq, a.s, Z })
                                .Where(q => Operators.CompareString(q.Z.Name, x.Zone, false) == 0).Count() / x.Total))
                    })
                    .OrderByDescending(z => z.PercentOfTotalOrTarget)
                    .ToList();

                kpiReport = new KPIReport
                {
                    ReportTitle = "Nbr of Quotes By Year/Zone",
                    ReportDescription = "Excludes sht, ppc and pos at this stage.",
                    Results = reportItems,
                    ScalarResult = 0,
                    ScalarResultString = ""
                };
                reports.Add(kpiReport);

                return reports;
            }

        }

    }
}
