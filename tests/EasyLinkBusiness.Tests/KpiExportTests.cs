using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataTransformServices;
using EasyLinkBusiness.DataTransformServices.CRM;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DomainObjectServices.Exports;
using EasyLinkBusiness.DTO.Config;
using EasyLinkBusiness.DataTransformServices.Job;
using EasyLinkBusiness.KPIData;
using EasyLinkBusiness.Models;
using OfficeOpenXml;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    // KPI-1..3 dashboards and reports, EXP-1..4 exports, run against the PostgreSQL stand-in on rows each test makes
    public class KpiExportTests
    {
        static readonly Random Rnd = new Random();

        static int NewClientID() { lock (Rnd) return Rnd.Next(100000000, 2000000000); }

        static EHAJobView AddJob(int clientID, DateTime received, int workTypeID = 1, int? arriveMins = null, int? dispatchMins = null, string code = null, Action<EHAJobView> set = null)
        {
            var job = new EHAJobView
            {
                Job_No = "K" + Guid.NewGuid().ToString("N").Substring(0, 8), ClientCompanyID = clientID, JRCVD_DateTime = received,
                WorkTypeID = workTypeID, JobTypeID = 1, JobType = "PLUMB", Address = "1 Test St", Suburb = "Testville", CallerName = "Caller " + clientID,
                AR_DateTime = arriveMins.HasValue ? received.AddMinutes(arriveMins.Value) : (DateTime?)null,
                DP_DateTime = dispatchMins.HasValue ? received.AddMinutes(dispatchMins.Value) : (DateTime?)null,
                JC_Code = code, JC_DateTime = code != null ? received.AddHours(3) : (DateTime?)null
            };
            set?.Invoke(job);
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHAJobView.Add(job);
                uow.SaveAllChanges();
            }
            return job;
        }

        [Fact]
        public void Dashboard_ComputesArrivalDispatchAndSalesConversionRatesFromTheClientsJobs()
        {
            int client = NewClientID();
            DateTime today = DateTime.Today;
            AddJob(client, today, arriveMins: 30, dispatchMins: 1);
            AddJob(client, today.AddMinutes(5), arriveMins: 90, dispatchMins: 10);
            AddJob(client, today.AddMinutes(6), code: "CANCEL");
            EHAJobView sold = AddJob(client, today.AddMinutes(7), workTypeID: 2);
            AddJob(client, today.AddMinutes(8), workTypeID: 2);
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHAJobQuoteHeader.Add(new EHAJobQuoteHeader { JobID = sold.ID, Description = "Fix", Accepted = true, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }

            DataTable dt = new Dashboard(client, null, 0, 0).Load();

            DataRow arrival = dt.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["ID"]) == 21);
            DataRow dispatch = dt.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["ID"]) == 24);
            Assert.Equal(0.5m, arrival["Today"]);
            Assert.Equal(0.5m, dispatch["YTD"]);
            DataRow sales = dt.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["ID"]) == 18);
            Assert.Equal((0.5m, 0.5m), (sales["MonthToday"], sales["WeekToday"]));
            Assert.Equal(2, (int)KPIExport.GetKPIExportType(EasyLinkGlobals.Enums.KPIs.EHAKPI_SalesConversion)); // its drill-down export
        }
    
        static List<string[]> ReadSheet(byte[] xlsx)
        {
            using (var pkg = new ExcelPackage(new MemoryStream(xlsx)))
            {
                ExcelWorksheet ws = pkg.Workbook.Worksheets.First();
                if (ws.Dimension == null) return new List<string[]>();
                return Enumerable.Range(1, ws.Dimension.End.Row)
                    .Select(r => Enumerable.Range(1, ws.Dimension.End.Column).Select(c => ws.Cells[r, c].Text).ToArray()).ToList();
            }
        }

        [Theory]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPI_FullRepairCounts, 1)]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPI_JobComplaints, 1)]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPISuccessfulQuotesCounts, 1)]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPI_AverageonSite, 120)]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPI_AverageResponseTimes, 60)]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPIEmerResponseTimes, 1)]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPI_ETAChangeCounts, 1)]
        public void KPIRecord_LoadsTodaysValueOfItsKPI(EasyLinkGlobals.Enums.KPIs kpi, int today)
        {
            int client = NewClientID();
            EHAJobView a = AddJob(client, DateTime.Today, arriveMins: 30, code: "EHFR", set: j => j.JC_DateTime = j.AR_DateTime.Value.AddMinutes(150));
            AddJob(client, DateTime.Today.AddMinutes(1), arriveMins: 90, code: "OTHER", set: j => j.JC_DateTime = j.AR_DateTime.Value.AddMinutes(90));
            EHAJobView quoted = AddJob(client, DateTime.Today.AddMinutes(2), workTypeID: 2);
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHAJobFeedback.Add(new EHAJobFeedback { JobID = a.ID, Description = "Mess", StatusID = 1, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.context<EasyLinkEntities>().EHAJobViewNote.Add(new EHAJobViewNote { JobViewID = a.ID, Notes = "ETA set to 30 minutes", AddedDate = DateTime.Now });
                uow.context<EasyLinkEntities>().EHAJobQuoteHeader.Add(new EHAJobQuoteHeader { JobID = quoted.ID, Description = "Fix", Accepted = true, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }

            var record = new Dashboard.KPIRecord((int)kpi, client, null, 0, 0);

            Assert.True(record.Load());
            Assert.Equal(today, record["Today"]);
        }

        [Theory]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Daily, "By Day")]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Weekly, "By Week")]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Monthly, "By Month")]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Quarterly, "By Quarter")]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Yearly, "By Year")]
        public void DashboardReport_ComputesTheQuotedWorksSalesConversionByPeriod(EasyLinkGlobals.Enums.KPIFrequency freq, string itemType)
        {
            int client = NewClientID();
            var day = new DateTime(2026, 3, 4, 9, 0, 0);
            EHAJobView[] jobs = Enumerable.Range(0, 3).Select(i => AddJob(client, day.AddHours(i), workTypeID: 2)).ToArray();
            AddJob(client, day.AddHours(4), workTypeID: 2, code: "CANCEL");
            using (var uow = new UnitOfWorkMC())
            {
                foreach (EHAJobView j in jobs.Take(2))
                    uow.context<EasyLinkEntities>().EHAJobQuoteHeader.Add(new EHAJobQuoteHeader { JobID = j.ID, Description = "Fix", Accepted = true, InsertedByID = 1, InsertedDate = day });
                uow.SaveAllChanges();
            }

            var record = new Dashboard.KPIRecord((int)EasyLinkGlobals.Enums.KPIs.EHAKPI_SalesConversion, client, null, 0, 0);
            Assert.True(record.CalculatesOwnReportStats);
            record.ReportStatsActionTarget(record, day.Date, day.Date.AddDays(1), client, 0, freq, 0, 0);

            Dashboard.KPIReportItem full = record.ReportStatistics.Single(r => r.ItemType == "Full Range");
            Dashboard.KPIReportItem period = record.ReportStatistics.Single(r => r.ItemType == itemType);
            Assert.Equal(3, full.ItemCount);
            Assert.Equal(2m / 3m, full.KPIMeasure, 6);
            Assert.Equal(3, period.ItemCount);
            Assert.Equal(2m / 3m, period.KPIMeasure, 6);
            Assert.Equal(3, record.ReportStatistics.Single(r => r.ItemType == "Zone" && r.Label == "None").ItemCount);
        }

        [Theory]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Weekly, "10")]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Monthly, "3")]
        [InlineData(EasyLinkGlobals.Enums.KPIFrequency.Quarterly, "1")]
        public void DashboardReport_CountsTheQuotesInTimeOfEachPeriodPerYear(EasyLinkGlobals.Enums.KPIFrequency freq, string label)
        {
            int client = NewClientID();
            var day = new DateTime(2025, 3, 4, 9, 0, 0);
            AddJob(client, day, workTypeID: 2);
            AddJob(client, day.AddYears(1), workTypeID: 2);

            var record = new Dashboard.KPIRecord((int)EasyLinkGlobals.Enums.KPIs.EHAKPI_QuotedWorksInTime, client, null, 0, 0);
            record.ReportStatsActionTarget(record, day.Date, day.Date.AddYears(1).AddDays(1), client, 0, freq, 0, 0);
            Assert.Equal(new int?[] { 1, 1 }, record.ReportStatistics.Where(r => r.Label == label).Select(r => r.ItemCount));
        }

        [Theory]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPI_LostJobCounts, 2)]
        [InlineData(EasyLinkGlobals.Enums.KPIs.EHAKPI_LostJobPercentage, 1)]
        public void DashboardReport_CountsTheLostJobsAndTheShareThatWasScheduled(EasyLinkGlobals.Enums.KPIs kpi, int workTypeID)
        {
            int client = NewClientID();
            var day = new DateTime(2026, 5, 6, 9, 0, 0);
            EHAJobView[] jobs =
            {
                AddJob(client, day, workTypeID, set: j => { j.Status = 4; j.JSCH_Ind = true; }),
                AddJob(client, day.AddHours(1), workTypeID, set: j => { j.Status = 4; j.JSCH_Ind = true; }),
                AddJob(client, day.AddHours(2), workTypeID, set: j => { j.Status = 4; j.JSCH_Ind = false; j.JobTypeID = 2; }),
                AddJob(client, day.AddHours(3), workTypeID, set: j => j.Status = 1)
            };
            using (var uow = new UnitOfWorkMC())
            {
                foreach (EHAJobView j in jobs)
                    uow.context<EasyLinkEntities>().EHAJobViewScheduled.Add(new EHAJobViewScheduled { JobID = j.ID, InsertedByID = 1, InsertedDate = day });
                uow.SaveAllChanges();
            }
            EmergencyJobTests.Sql("INSERT INTO ehaclientkpi (kpiid, clientcompanyid, target) VALUES (@p0, @p1, 0)", (int)kpi, client);

            var record = new Dashboard.KPIRecord((int)kpi, client, null, 0, 0);
            record.ReportStatsActionTarget(record, day.Date, day.Date.AddDays(1), client, 0, EasyLinkGlobals.Enums.KPIFrequency.Daily, 0, 0);

            Assert.Equal(3, record.ReportStatistics.Single(r => r.ItemType == "Full Range").ItemCount);
            Dashboard.KPIReportItem byDay = record.ReportStatistics.Single(r => r.ItemType == "Day");
            Assert.Equal(3, byDay.ItemCount);
            Assert.Equal(2m / 3m, byDay.KPIMeasure, 6);
            Assert.Equal(0m, record.ReportStatistics.Single(r => r.ItemType == "Job Type" && r.ItemCount == 2).KPIMeasure);

            var quarterly = new Dashboard.KPIRecord((int)kpi, client, null, 0, 0);
            quarterly.ReportStatsActionTarget(quarterly, day.Date, day.Date.AddDays(1), client, 0, EasyLinkGlobals.Enums.KPIFrequency.Quarterly, 0, 0);
            Dashboard.KPIReportItem byQuarter = quarterly.ReportStatistics.Single(r => r.ItemType == "Quarter");
            Assert.Equal(("Q2 2026", (int?)3), (byQuarter.Label, byQuarter.ItemCount));
            Assert.Equal(2m / 3m, byQuarter.KPIMeasure, 6);

            var weekly = new Dashboard.KPIRecord((int)kpi, client, null, 0, 0);
            weekly.ReportStatsActionTarget(weekly, day.Date, day.Date.AddDays(1), client, 0, EasyLinkGlobals.Enums.KPIFrequency.Weekly, 0, 0);
            Assert.Equal(2m / 3m, weekly.ReportStatistics.Single(r => r.ItemType == "Week").KPIMeasure, 6);
        }

        [Theory]
        [InlineData("all", 4)]
        [InlineData("cancel", 1)]
        [InlineData("scheduled", 2)]
        [InlineData("lost", 1)]
        [InlineData("complaints", 1)]
        [InlineData("eta", 1)]
        public void KPIExport_ListsTheDrillDownJobsOfTheClient(string kind, int expected)
        {
            int client = NewClientID();
            DateTime day = DateTime.Today.AddDays(-3);
            EHAJobView a = AddJob(client, day, arriveMins: 30);
            AddJob(client, day.AddHours(1), code: "CANCEL");
            EHAJobView c = AddJob(client, day.AddHours(2), workTypeID: 2);
            EHAJobView d = AddJob(client, day.AddHours(3), workTypeID: 2);
            AddJob(client, day.AddDays(-10));
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyLinkEntities>();
                ctx.EHAJobFeedback.Add(new EHAJobFeedback { JobID = a.ID, Description = "Late", StatusID = 1, InsertedByID = 1, InsertedDate = DateTime.Now });
                ctx.EHAJobViewNote.Add(new EHAJobViewNote { JobViewID = a.ID, Notes = "ETA set to 45 minutes, user script determined Job Type", AddedDate = DateTime.Now });
                ctx.EHAJobViewNote.Add(new EHAJobViewNote { JobViewID = c.ID, Notes = "Customer called", AddedDate = DateTime.Now });
                ctx.EHAJobViewScheduled.Add(new EHAJobViewScheduled { JobID = c.ID, EmergencyID = 0, InsertedByID = 1, InsertedDate = DateTime.Now });
                ctx.EHAJobViewScheduled.Add(new EHAJobViewScheduled { JobID = d.ID, EmergencyID = 0, LostReasonID = 1, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }

            Func<DateTime, DateTime, int, int, int?, int, int, DataTable> export =
                kind == "all" ? KPIExport.GetExportJobs : kind == "cancel" ? KPIExport.GetEmergencyCancelExportJobs :
                kind == "scheduled" ? KPIExport.GetScheduledWorksJobs : kind == "lost" ? (Func<DateTime, DateTime, int, int, int?, int, int, DataTable>)KPIExport.GetScheduledWorksLostJobs :
                kind == "eta" ? KPIExport.GetETAChangeExportJobs : KPIExport.GetFeedbackComplaints;
            DataTable dt = export(day, day, 0, client, null, 0, 0);

            Assert.Equal(expected, dt.Rows.Count);
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("Caller " + client, r["Caller"]));
        }

        [Fact]
        public void JobList_ExportSelectRunsAsTheCallerRunsIt()
        {
            int client = NewClientID();
            DateTime day = DateTime.Today.AddDays(-1);
            AddJob(client, day);
            EHAJobView scheduled = AddJob(client, day.AddHours(1), workTypeID: 2);

            var dt = new DataTable();
            using (var cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            using (var cmd = new System.Data.SqlClient.SqlCommand(EasyLinkBusiness.JobData.JobList.GetExportSelect(), cn) { CommandType = CommandType.StoredProcedure })
            {
                cmd.Parameters.AddWithValue("@StartDate", day);
                cmd.Parameters.AddWithValue("@EndDate", day);
                cmd.Parameters.AddWithValue("@ClientCompanyID", client);
                cmd.Parameters.AddWithValue("@WorkTypeID", 2);
                new System.Data.SqlClient.SqlDataAdapter(cmd).Fill(dt);
            }

            Assert.Equal(scheduled.Job_No, dt.Rows.Cast<DataRow>().Single()["JobNo"]);
        }

        [Fact]
        public void JobMasterDTS_ExportsTheClientsJobsInTheRange()
        {
            int client = NewClientID();
            DateTime day = DateTime.Today.AddDays(-2);
            EHAJobView a = AddJob(client, day.AddHours(9), arriveMins: 45);
            EHAJobView b = AddJob(client, day.AddHours(10), workTypeID: 2, set: j => j.MaterialSpend = 45m);
            AddJob(client, day.AddDays(-5));

            var dts = new JobMasterDTS();
            var p = (JobMasterDTS.JobMasterParameters)dts.CreateParameterObject();
            p.StartDate = day; p.EndDate = day; p.ClientCompanies = new List<int> { client }; p.GenerateHeader = true;
            List<string[]> rows = ReadSheet(dts.GenerateTransformAsExcel(p));

            string[] jobNos = rows.Skip(1).Select(r => r[0]).ToArray();
            Assert.Equal(new[] { a.Job_No, b.Job_No }, jobNos.Where(n => n != "").ToArray());
            Assert.Equal(("Material Spend", ""), (rows[0][24], rows.Single(r => r[0] == b.Job_No)[24]));
        }
    
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void HomeScheduledDTS_ExportsTheClientsActiveAndRecentlyFinalisedJobs(bool asCSV)
        {
            var w = new EmergencyJobTests.World();
            JobData.JobDetails[] jobs = { w.Create("1 Home St", 2), w.Create("2 Home St", 2), w.Create("3 Home St", 2), w.Create("4 Home St, Rear", 2) };
            DateTime arrived = DateTime.Today.AddDays(-4).AddHours(9);
            EmergencyJobTests.Sql("UPDATE ehajobview SET ar_datetime = @p0, jc_datetime = @p1 WHERE id = @p2", arrived, arrived.AddHours(2), jobs[1].JobID);
            EmergencyJobTests.Sql("INSERT INTO ehajobviewstatus (jobid, statusid, insertedbyid, inserteddate) VALUES (@p0, 2, 1, @p1), (@p2, 4, 1, @p3)",
                jobs[1].JobID, DateTime.Today.AddDays(-2), jobs[2].JobID, DateTime.Today.AddDays(-40));
            new DomainObjectServices.Job.JobDS(w.UserID).SetRescheduleEventTracking(jobs[0].JobID);

            var dts = new HomeScheduledDTS();
            var p = (HomeScheduledDTS.HomeScheduledParameters)dts.CreateParameterObject();
            p.ClientCompanyFilter = w.ClientID; p.CompletionCutoffDays = 30; p.GenerateHeader = true;
            string text = asCSV ? dts.GenerateTransformAsCSV(p) : string.Join("\n", ReadSheet(dts.GenerateTransformAsExcel(p)).Select(r => string.Join(",", r)));
            string[] Row(int i) => text.Split('\n').Single(l => l.StartsWith(jobs[i].JobNo)).Trim().Split(',');

            Assert.Equal("1", Row(0)[20]); // reschedules
            Assert.Equal(new[] { "120", "", "Yes" }, Row(1).Skip(21).Take(3)); // minutes on site, hours to report, attended and completed
            Assert.DoesNotContain(jobs[2].JobNo, text);
            if (asCSV) Assert.Contains(jobs[3].JobNo + ",,Scheduled,\"4 Home St, Rear\",", text);
        }
    
        static MemberProduct AddMember(int client, string lastName, DateTime joined, bool active = true, DateTime? renewal = null)
        {
            var member = new Member { ClientCompanyID = client, FirstName = "Pat", LastName = lastName, SourceID = 1, ApplicationID = 1, InsertedDate = joined };
            var product = new MemberProduct { Member = member, ClientSubscriptionProductID = 1, SourceID = 1, ApplicationID = 1, Status = active, JoinDate = joined, MembershipRenewalDate = renewal, InsertedByID = 1, InsertedDate = joined };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildClientEntities>().MemberProduct.Add(product);
                uow.SaveAllChanges();
            }
            return product;
        }

        [Theory]
        [InlineData(MemberDTS.MemberExportType.Basic)]
        [InlineData(MemberDTS.MemberExportType.Subscriptions)]
        public void MemberDTS_ExportsTheClientsMembersJoinedInTheRange(MemberDTS.MemberExportType type)
        {
            int client = NewClientID();
            DateTime day = DateTime.Today.AddDays(-5);
            AddMember(client, "Alpha" + client + ", Jr", day);
            AddMember(client, "Beta" + client, day.AddDays(1), active: false);
            AddMember(client, "Gamma" + client, day.AddDays(-30));

            var dts = new MemberDTS();
            var p = (MemberDTS.MemberExportParameters)dts.CreateParameterObject();
            p.ClientFilter = client; p.ExportType = type; p.StartDate = day.AddMinutes(-1); p.EndDate = day.AddDays(2); p.GenerateHeader = true;
            string sheet = string.Join("\n", ReadSheet(dts.GenerateTransformAsExcel(p)).Select(r => string.Join(",", r)));
            string csv = dts.GenerateTransformAsCSV(p);

            foreach (string text in new[] { sheet, csv })
            {
                Assert.Contains("Alpha" + client, text);
                Assert.Contains("Beta" + client, text);
                Assert.DoesNotContain("Gamma" + client, text);
            }
            Assert.Contains(",Pat,\"Alpha" + client + ", Jr\",", csv);
            p.ProductFilter = 2;
            Assert.DoesNotContain("Alpha" + client, dts.GenerateTransformAsCSV(p));
        }

        [Fact]
        public void MemberDTS_RefusesAnExportWithoutAClientOrOfAnotherClient()
        {
            var dts = new MemberDTS();
            var p = (MemberDTS.MemberExportParameters)dts.CreateParameterObject();
            Assert.Throws<NullReferenceException>(() => dts.GenerateTransformAsExcel(p));

            int clientUser = EmergencyJobTests.Id("INSERT INTO users (userid, firstname, status, imageclearedforrelease, clientcompanyid) VALUES (@p0, 'Cleo', true, false, @p1)", "cleo" + NewClientID(), NewClientID());
            string filename = "members";
            MemberDTS.MemberExportParameters own = dts.CreateCustomMemberDTSParameter(clientUser, NewClientID(), null, null, ref filename);
            Assert.Throws<EasyLinkAuthenticationException>(() => dts.GenerateTransformAsCSV(own));
        }
    
        [Fact]
        public void MemberCancelDTS_ListsTheSubscriptionsCancelledInTheRange()
        {
            int client = NewClientID();
            DateTime day = DateTime.Today.AddDays(-3);
            MemberProduct a = AddMember(client, "Alpha" + client, day.AddDays(-100), active: false);
            MemberProduct b = AddMember(client, "Beta" + client, day.AddDays(-200), active: false);
            MemberProduct c = AddMember(client, "Gamma" + client, day.AddDays(-300), active: false);
            using (var uow = new UnitOfWorkMC())
            {
                foreach (var x in new[] { Tuple.Create(a, day, "Cancelled"), Tuple.Create(b, day.AddDays(-20), "Cancelled"), Tuple.Create(c, day, "Active") })
                    uow.context<EasyBuildClientEntities>().MemberAudit.Add(new MemberAudit { TableName = "Member Product", ColumnName = "Client Status", Process = "Cancellation",
                        PrimaryKeyValue = x.Item1.ID, NewValue = x.Item3, ApplicationID = 1, InsertedByID = 1, InsertedDate = x.Item2 });
                uow.SaveAllChanges();
            }

            string filename = null;
            List<string[]> rows = ReadSheet(new MemberCancelDTS().GetCancelledSubscriptionsExport(1, client, day.AddDays(-1), day.AddDays(1), ref filename));

            Assert.Contains("Cancelled_Subscriptions", filename);
            string text = string.Join("\n", rows.Select(r => string.Join(",", r)));
            Assert.Contains(a.ID.ToString(), text);
            Assert.DoesNotContain("," + b.ID + ",", text);
            Assert.DoesNotContain("," + c.ID + ",", text);
        }

        [Fact]
        public void MemberAddressDTS_FindsActiveSubscriptionsCoveringTheSameProperty()
        {
            int client = NewClientID();
            MemberProduct a = AddMember(client, "Alpha" + client, DateTime.Today);
            MemberProduct b = AddMember(client, "Beta" + client, DateTime.Today);
            MemberProduct c = AddMember(client, "Gamma" + client, DateTime.Today);
            using (var uow = new UnitOfWorkMC())
            {
                foreach (var x in new[] { Tuple.Create(a, "12"), Tuple.Create(b, "12"), Tuple.Create(c, "14") })
                    uow.context<EasyBuildClientEntities>().MemberAddress.Add(new MemberAddress { MemberID = x.Item1.MemberID, MemberProductID = x.Item1.ID,
                        StreetNumber = x.Item2, StreetName = "Dup" + client, StreetTypeID = 1, SuburbID = 1, Status = true, ApplicationID = 1, BillingAddressTypeID = 1,
                        ClientSubscriptionProductID = 1, AddressOccupanceTypeID = 1 });
                uow.SaveAllChanges();
            }

            string filename = null;
            string text = string.Join("\n", ReadSheet(new MemberAddressDTS().GetDuplicatePropertyExport(1, client, ref filename)).Select(r => string.Join(",", r)));

            Assert.Contains("Alpha" + client, text);
            Assert.Contains("Beta" + client, text);
            Assert.DoesNotContain("Gamma" + client, text);
        }
    
        [Fact]
        public void MemberRenewalTriggerDTS_WritesOneNumberedLinePerProductWithARenewalDate()
        {
            int client = NewClientID();
            DateTime due = DateTime.Today.AddDays(30);
            MemberProduct a = AddMember(client, "Alpha" + client, DateTime.Today, renewal: due);
            MemberProduct b = AddMember(client, "Beta" + client, DateTime.Today, renewal: due.AddDays(1));
            MemberProduct c = AddMember(client, "Gamma" + client, DateTime.Today);
            using (var ctx = new EasyBuildClientEntities())
            {
                var paid = new MenuClientMembershipStatus { ClientCompanyID = client, ClientStatus = "Active, paid", Status = true, ListOrder = 1, AllowRenewal = true };
                ctx.MenuClientMembershipStatus.Add(paid);
                ctx.SaveChanges();
                ctx.MemberProduct.Single(mp => mp.ID == a.ID).ClientStatusID = paid.ID;
                ctx.SaveChanges();
            }

            var dts = new MemberRenewalTriggerDTS(1) { MemberProductList = new List<int> { a.ID, b.ID, c.ID } };
            var p = (MemberRenewalTriggerDTS.RenewalTriggerParameters)dts.CreateParameterObject();
            p.UseInternalProductList = true; p.ClientCompanyID = client; p.NotificationType = "RENEW"; p.SequenceStart = 100;
            string[] lines = dts.GenerateTransformAsCSV(p).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(2, lines.Length);
            Assert.StartsWith("100,RENEW,", lines[0]);
            Assert.Contains("," + a.MemberID + "," + a.ID + ",", lines[0]);
            Assert.Contains(",\"Active, paid\",", lines[0]);
            Assert.StartsWith("101,RENEW,", lines[1]);
            Assert.Equal(102, dts.SequenceOut);
            Assert.Equal(new[] { a.MemberID, b.MemberID }, dts.MemberIDList.OrderBy(i => i).ToArray());

            p.UseInternalProductList = false;
            Assert.Throws<NotImplementedException>(() => dts.GenerateTransformAsCSV(p));
        }
    
        [Theory]
        [InlineData(typeof(JobReconcilliationDTS))]
        [InlineData(typeof(DRATERIOJobReconcilliationDTS))]
        [InlineData(typeof(JALREBEXJobReconcilliationDTS))]
        public void ReconcilliationDTS_ExportsTheClientsIncidentsLinkedInTheRange(Type dtsType)
        {
            var w = new EmergencyJobTests.World();
            MemberProduct member = AddMember(w.ClientID, "Alpha" + w.Tag, DateTime.Today.AddDays(-100));
            JobData.JobDetails[] jobs = { w.Create("12 Pitt Street, Rear"), w.Create(), w.Create() };
            DateTime old = DateTime.Today.AddDays(-20);
            using (var uow = new UnitOfWorkMC())
            {
                foreach (JobData.JobDetails j in jobs)
                {
                    Assert.True(new JobBusiness.JobCompletionUoW(j.JobID, "EHFR", "", null, 0m, false, w.UserID).Save(EasyLinkGlobals.Enums.JobCompleteUOWSaveMethod.CompleteJob));
                    uow.context<EasyBuildClientEntities>().MemberJob.Add(new MemberJob { MemberID = member.MemberID, MemberProductID = member.ID, JobID = j.JobID,
                        InsertedByID = 1, InsertedDate = j == jobs[2] ? old : DateTime.Now });
                }
                uow.SaveAllChanges();
            }
            EmergencyJobTests.Sql("UPDATE ehajobview SET jrcvd_datetime = @p0 WHERE id = @p1", old, jobs[2].JobID);
            string[] jobNos = jobs.Select(j => j.JobNo).ToArray();

            var dts = (IDataTransFormService)Activator.CreateInstance(dtsType);
            IDataTransformParameters p = dts.CreateParameterObject();
            dynamic d = p;
            d.ClientCompanyFilter = w.ClientID; d.StartDateFilter = DateTime.Today.AddDays(-1); d.EndDateFilter = DateTime.Today; d.GenerateHeader = true;
            string sheet = string.Join("\n", ReadSheet(dts.GenerateTransformAsExcel(p)).Select(r => string.Join(",", r)));
            string csv = dts.GenerateTransformAsCSV(p);

            foreach (string text in new[] { sheet, csv })
            {
                Assert.Contains(jobNos[0], text);
                Assert.Contains(jobNos[1], text);
                Assert.DoesNotContain(jobNos[2], text);
            }
            Assert.Contains(",\"12 Pitt Street, Rear\",", csv);
        }

        [Fact]
        public void JALREBEXJobReconcilliationDTS_LeavesTheTriageFeeOfAProcessMappedClientOutOfTheMaterialSpend()
        {
            var parent = new EmergencyJobTests.World();
            var child = new EmergencyJobTests.World();
            EmergencyJobTests.Sql("UPDATE clientcompany SET parentcompanyid = @p0 WHERE id = @p1", parent.ClientID, child.ClientID);
            int triage = NewClientID();
            EmergencyJobTests.Sql("INSERT INTO menudaldefenproducttriagefeeconfig (clientcompanyid, clientproductid, pricetypeid, status, insertedbyid, inserteddate) VALUES (@p0, @p1, 1, true, 1, getdate())", child.ClientID, triage);
            JobData.JobDetails job = child.Create();
            Assert.True(new JobBusiness.JobCompletionUoW(job.JobID, "EHFR", "", null, 0m, false, child.UserID).Save(EasyLinkGlobals.Enums.JobCompleteUOWSaveMethod.CompleteJob));
            EmergencyJobTests.Sql("INSERT INTO ehajobincidentproduct (jobid, clientproductid, price, cost, quantity, insertedbyid, inserteddate, iscalloutproduct) VALUES (@p0, @p1, 30, 10, 1, 1, getdate(), false)", job.JobID, triage);

            var dts = new JALREBEXJobReconcilliationDTS();
            IDataTransformParameters p = dts.CreateParameterObject();
            dynamic d = p;
            d.ClientCompanyFilter = parent.ClientID; d.StartDateFilter = DateTime.Today.AddDays(-1); d.EndDateFilter = DateTime.Today; d.GenerateHeader = true;
            List<string[]> sheet = ReadSheet(dts.GenerateTransformAsExcel(p));
            int spend = Array.IndexOf(sheet[0], "Material Spend");
            Assert.Equal("0", sheet.Single(r => r.Contains(job.JobNo))[spend]);
        }
    
        [Theory]
        [InlineData(typeof(JobMasterDTS))]
        [InlineData(typeof(HomeScheduledDTS))]
        [InlineData(typeof(MemberDTS))]
        [InlineData(typeof(MemberAddressDTS))]
        [InlineData(typeof(JobReconcilliationDTS))]
        [InlineData(typeof(DRATERIOJobReconcilliationDTS))]
        [InlineData(typeof(JALREBEXJobReconcilliationDTS))]
        public void Exports_RefuseTheParametersOfAnotherExport(Type dtsType)
        {
            var dts = (IDataTransFormService)Activator.CreateInstance(dtsType);
            IDataTransformParameters other = new MemberRenewalTriggerDTS().CreateParameterObject();
            Assert.Throws<InvalidCastException>(() => dts.GenerateTransformAsExcel(other));
        }

        [Fact]
        public void ScheduledExtractAdminDS_StoresAnExtractWithItsTemplateParametersAndReadsItBack()
        {
            var ds = new ScheduledExtractAdminDS(1, null);
            string template = typeof(HomeScheduledDTS).AssemblyQualifiedName;
            Assert.Contains(ds.GetExtractTemplatesForDDL(), t => t.Key == template);
            string name = "Extract " + NewClientID();
            var controls = new List<ScheduledExtractControlDTO>
            {
                new ScheduledExtractControlDTO { PropertyName = "ClientCompanyFilter", Value = 77 },
                new ScheduledExtractControlDTO { PropertyName = "CompletionCutoffDays", Value = 30 }
            };

            EHASystemTask task = ds.InsertScheduledExtract(template, 1, true, name, "home", true, 2, 1, 0, null, null, 1, 2, 1, 2, controls);
            Assert.Contains(ds.GetScheduledExtractsForDDL(), t => t.Key == task.ID && t.Value == name);

            ds.UpdateScheduledExtract(task.ID, true, 5, template, 1, false, name + " v2", "home2", false, 2, 1, 0, null, null, 1, 2, 1, 2,
                new List<ScheduledExtractControlDTO> { new ScheduledExtractControlDTO { PropertyName = "CompletionCutoffDays", Value = 10 } });
            ScheduledExtractDTO saved = ds.GetScheduledExtract(task.ID);

            Assert.Equal(name + " v2", saved.SystemTask.Name);
            Assert.Equal("home2", saved.Settings.FileName);
            Assert.False(saved.Settings.ExtractAsCSV);
            var p = (HomeScheduledDTS.HomeScheduledParameters)saved.Settings.DeserializeDTSParameters();
            Assert.Equal(77, p.ClientCompanyFilter);
            Assert.Equal(10, p.CompletionCutoffDays);
            Assert.False(p.UserRequested);
            Assert.Equal(77, saved.Controls.Single(c => c.PropertyName == "ClientCompanyFilter").Value);
        }

        [Theory]
        [InlineData("", "home", 2, typeof(NullReferenceException))]
        [InlineData("Extract", "", 2, typeof(NullReferenceException))]
        [InlineData("Extract", "home", 9, typeof(InvalidConstraintException))]
        public void ScheduledExtractAdminDS_RefusesAnIncompleteExtract(string name, string filename, int frequencyID, Type expected)
        {
            var ds = new ScheduledExtractAdminDS(1, null);
            Assert.Throws(expected, () => ds.InsertScheduledExtract(typeof(HomeScheduledDTS).AssemblyQualifiedName, 1, true, name, filename, false,
                frequencyID, 1, 0, null, null, 1, 2, 1, 2, new List<ScheduledExtractControlDTO>()));
        }

        [Theory]
        [InlineData(1, 7, 0, "2026-12-03", "2026-12-10", "2026-12-10")]
        [InlineData(3, 1, 15, "2026-11-01", "2026-12-01", "2026-11-15")]
        [InlineData(4, 1, 1, "2026-07-01", "2026-10-01", "2026-10-01")]
        [InlineData(5, 1, 1, "2025-01-01", "2026-01-01", "2026-01-01")]
        public void ReportGenerationSettings_ComputesTheQueryRangeAndTheLastRun(int dateType, int offset, int day, string start, string end, string lastRun)
        {
            ReportGenerationSettings settings = ReportGenerationSettings.Create(typeof(HomeScheduledDTS).AssemblyQualifiedName, 1, false, "n", "f", false,
                dateType, -1, day, null, null, offset, dateType, dateType == 1 ? 7 : 1, dateType);
            var trigger = new DateTime(2026, 12, 10, 14, 30, 0);

            ReportGenerationSettings.DateRange range = ReportGenerationSettings.Deserialize(settings.Serialize()).GetQueryDateRange(trigger);

            Assert.Equal(DateTime.Parse(start), range.StartDate);
            Assert.Equal(DateTime.Parse(end), range.EndDate);
            Assert.Equal(DateTime.Parse(lastRun), settings.GetLastScheduledRunDate(trigger));
            Assert.IsType<HomeScheduledDTS>(DTSFactory.GetDTS(settings.DTSSuperType));
        }

        [Theory]
        [InlineData(3, "2026-12-03", "2026-11-06")]
        [InlineData(3, "2026-12-10", "2026-12-04")]
        [InlineData(4, "2026-10-01", "2026-07-03")]
        [InlineData(5, "2026-01-01", "2025-01-03")]
        public void ReportGenerationSettings_OnAWeekdayLastRanInThePreviousPeriodBeforeItsFirstFriday(int frequencyID, string trigger, string lastRun)
        {
            ReportGenerationSettings settings = ReportGenerationSettings.Create(typeof(HomeScheduledDTS).AssemblyQualifiedName, 1, false, "n", "f", false,
                frequencyID, (int)DayOfWeek.Friday, 0, null, null, 1, 3, 1, 3);
            Assert.Equal(DateTime.Parse(lastRun), settings.GetLastScheduledRunDate(DateTime.Parse(trigger).AddHours(14.5)));
        }
    
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Operations_SumsTheSalesAndCostsOfTheClientsJobs(bool withJobs)
        {
            int client = NewClientID(), vendor = NewClientID();
            DateTime day = DateTime.Today.AddDays(-6);
            if (withJobs)
            {
                AddJob(client, day, arriveMins: 30, code: "EHFR", set: j => { j.VendorID = vendor; j.JobAmount = 200; j.VendorPrice = 120; });
                AddJob(client, day.AddHours(2), arriveMins: 90, code: "EHFRP", set: j => { j.VendorID = vendor; j.JobAmount = 100; j.VendorPrice = 30; });
                AddJob(client, day.AddDays(-30), set: j => { j.VendorID = vendor; j.JobAmount = 999; });
            }

            var ops = new Operations(day, day, 60, "EHFR", "EHFRP", client, null);
            ops.Load();

            if (withJobs)
            {
                DataRow v = ops.JobsDT.Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { vendor, 2, 1, 2 }, new[] { v["VendorID"], v["JobCount"], v["OnTimeCount"], v["RepairCount"] });
                Assert.Equal(300m, ops.Sales);
                Assert.Equal(150m, ops.Costs);
                Assert.Equal(0.5m, ops.MarginAsPercentage);
                Assert.Equal(1m, ops.Markup);
                Assert.Equal(150m, ops.AverageJobValue);
                Assert.Equal(300m, ops.SalesDT.Rows.Cast<DataRow>().Single(r => (string)r["Metric"] == "Sales Generated")["Value"]);
            }
            else
            {
                Assert.Equal(0, ops.JobsDT.Rows.Count);
                Assert.Null(ops.CostsAsPercentage);
                Assert.Null(ops.AverageJobValue);
            }
        }

        [Fact]
        public void Operations_CountsTheClientsJobsByZoneAndSuburb()
        {
            int client = NewClientID();
            DateTime day = DateTime.Today.AddDays(-2);
            var zone = new MenuZone { Name = "Zone " + client, Status = true, rowguid = Guid.NewGuid() };
            var north = new MenuCountryStateCitySuburb { Name = "North" + client, PostCode = "2000", StateID = 1, MenuZone = zone, rowguid = Guid.NewGuid() };
            var south = new MenuCountryStateCitySuburb { Name = "South" + client, PostCode = "2001", StateID = 1, MenuZone = zone, rowguid = Guid.NewGuid() };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb.Add(north);
                uow.context<EasyBuildCoreEntities>().MenuCountryStateCitySuburb.Add(south);
                uow.SaveAllChanges();
            }
            AddJob(client, day, set: j => j.SuburbID = north.ID);
            AddJob(client, day.AddHours(1), set: j => j.SuburbID = north.ID);
            AddJob(client, day.AddHours(2), set: j => j.SuburbID = south.ID);
            AddJob(client, day.AddHours(3));

            DataTable zones = Operations.GetJobLocalityZonesCount(day, day, client, null, null, null);
            DataTable suburbs = Operations.GetJobLocalitySuburbsCount(zone.ID, day, day, client, null, null, null);

            Assert.Equal(3, zones.Rows.Cast<DataRow>().Single(r => r["Zone"].ToString() == zone.Name)["JobCount"]);
            Assert.Equal(1, zones.Rows.Cast<DataRow>().Single(r => r["Zone"].ToString() == "None")["JobCount"]);
            Assert.Equal(new[] { "North" + client + ":2", "South" + client + ":1" }, suburbs.Rows.Cast<DataRow>().Select(r => r["Suburb"] + ":" + r["JobCount"]).ToArray());
        }

        [Fact]
        public void IncidentRate_StoresJobsAndNewMembersPerMonthAndCleansUp()
        {
            int client = NewClientID();
            var start = new DateTime(2026, 3, 1);
            AddJob(client, start.AddDays(3));
            AddJob(client, start.AddDays(4));
            AddJob(client, start.AddMonths(1).AddDays(2));
            AddMember(client, "Alpha" + client, start.AddMonths(2).AddDays(1));
            AddMember(client, "Beta" + client, start.AddMonths(3));

            int header = new IncidentRate(1, client).BuildReportData(start, start.AddMonths(3).AddDays(-1));

            Func<List<string>> details = () =>
            {
                var rows = new List<string>();
                using (var cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
                using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT IncidentYear, IncidentQuarter, IncidentMonth, JobCount, NewMemberCount FROM EHAIncidentRateReportDetail WHERE HeaderID = @H ORDER BY IncidentMonth", cn))
                {
                    cmd.Parameters.AddWithValue("@H", header);
                    cn.Open();
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) rows.Add(string.Join("/", Enumerable.Range(0, 5).Select(i => r[i].ToString())));
                }
                return rows;
            };
            Assert.Equal(new List<string> { "2026/1/3/2/0", "2026/2/4/1/0", "2026/2/5/0/1" }, details());

            IncidentRate.CleanUp(header);
            Assert.Empty(details());
        }
    
        [Fact]
        public void VendorPerformance_RatesTheContractorsLastThreeMonthsAndItsTrend()
        {
            int client = NewClientID(), vendor = NewClientID();
            DateTime thisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            DateTime early = thisMonth.AddMonths(-3).AddDays(1), late = thisMonth.AddMonths(-1).AddDays(1);
            AddJob(client, late, arriveMins: 30, code: "EHFR", set: j => j.VendorID = vendor);
            AddJob(client, late.AddHours(1), arriveMins: 20, code: "EHFRP", set: j => j.VendorID = vendor);
            AddJob(client, early, arriveMins: 200, code: "OTHER", set: j => j.VendorID = vendor);
            AddJob(client, early.AddHours(1), code: "OTHER", set: j => j.VendorID = vendor);
            AddJob(client, late, arriveMins: 200, code: "EHFR", set: j => j.VendorID = vendor - 1); // listed first: late on a full repair

            var perf = new VendorPerformance(null, null, "EHFR", 60, null, "EHFRP", client);
            perf.Load();
            Assert.Equal(new object[] { true, false }, perf.Vendors.Rows.Cast<DataRow>().Select(r => r["JaggedWarning"]));
            DataRow row = perf.Vendors.Rows.Cast<DataRow>().Single(r => (int)r["VendorID"] == vendor);

            Assert.Equal("Good", row["Month1RatingName"]);
            Assert.Equal(DBNull.Value, row["Month2RatingName"]);
            Assert.Equal("Poor", row["Month3RatingName"]);
            Assert.Equal((int)EasyLinkGlobals.Enums.VendorPerformanceTrend.Up, row["Trend"]);

            DataTable history = VendorPerformanceHistory.GetVendorPerformance(vendor, 60, "EHFR", "EHFRP", client);
            Assert.Equal(new[] { "Good/Good", "Poor/Poor" }, history.Rows.Cast<DataRow>().Select(r => r["KPI1RatingName"] + "/" + r["OverallRatingName"]).ToArray());
            Assert.Equal(2, VendorPerformanceHistory.GetVendorPerformanceDetail(vendor, early.Year, early.Month, client).Rows.Count);
        }
    }
}
