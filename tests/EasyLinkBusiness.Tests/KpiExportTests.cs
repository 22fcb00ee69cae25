using System;
using System.Data;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.KPIData;
using EasyLinkBusiness.Models;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    // KPI-1..3 dashboards and reports, EXP-1..4 exports, run against the PostgreSQL stand-in on rows each test makes
    public class KpiExportTests
    {
        static readonly Random Rnd = new Random();

        static int NewClientID() { lock (Rnd) return Rnd.Next(100000000, 2000000000); }

        static EHAJobView AddJob(int clientID, DateTime received, int workTypeID = 1, int? arriveMins = null, int? dispatchMins = null, string code = null)
        {
            var job = new EHAJobView
            {
                Job_No = "K" + Guid.NewGuid().ToString("N").Substring(0, 8), ClientCompanyID = clientID, JRCVD_DateTime = received,
                WorkTypeID = workTypeID, JobTypeID = 1, JobType = "PLUMB", Address = "1 Test St", Suburb = "Testville", CallerName = "Caller " + clientID,
                AR_DateTime = arriveMins.HasValue ? received.AddMinutes(arriveMins.Value) : (DateTime?)null,
                DP_DateTime = dispatchMins.HasValue ? received.AddMinutes(dispatchMins.Value) : (DateTime?)null,
                JC_Code = code, JC_DateTime = code != null ? received.AddHours(3) : (DateTime?)null
            };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHAJobView.Add(job);
                uow.SaveAllChanges();
            }
            return job;
        }

        [Fact]
        public void Dashboard_ComputesArrivalAndDispatchRatesFromTheClientsJobs()
        {
            int client = NewClientID();
            DateTime today = DateTime.Today;
            AddJob(client, today, arriveMins: 30, dispatchMins: 1);
            AddJob(client, today.AddMinutes(5), arriveMins: 90, dispatchMins: 10);
            AddJob(client, today.AddMinutes(6), code: "CANCEL");

            DataTable dt = new Dashboard(client, null, 0, 0).Load();

            DataRow arrival = dt.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["ID"]) == 21);
            DataRow dispatch = dt.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["ID"]) == 24);
            Assert.Equal(0.5m, arrival["Today"]);
            Assert.Equal(0.5m, dispatch["YTD"]);
        }
    }
}
