using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DomainObjectServices.Job;
using EasyLinkBusiness.Models;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    /// <summary>
    /// Quotes, completion, payment, invoices and feedback (QUO-1, QUO-2, CMP-1 to CMP-5, FBK-1) against the PostgreSQL stand-in
    /// </summary>
    public class QuoteCompletionTests
    {
        static readonly Lazy<int> user = new Lazy<int>(() =>
        {
            var u = new Users { UserID = "qc" + Guid.NewGuid().ToString("N").Substring(0, 6), FirstName = "Quinn", LastName = "Cole", Email = "qc@example.com", Status = true };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().Users.Add(u);
                uow.SaveAllChanges();
            }
            return u.ID;
        });
        static int UserID => user.Value;

        static int NewJob(int status = 1, double amount = 100, decimal cost = 60, int clientCompanyID = 1, Action<EHAJobView> set = null)
        {
            var job = new EHAJobView
            {
                Job_No = "QC" + Guid.NewGuid().ToString("N").Substring(0, 8), Status = status, JobAmount = amount, VendorPrice = cost,
                ClientCompanyID = clientCompanyID, JobTypeID = 1, JobType = "Plumbing", VendorID = 1, EasyBuildID = 0, JRCVD_DateTime = DateTime.Now,
                Address = "1 Test St", Suburb = "Testville", CallerName = "Caller", TimezoneInfoID = "AUS Eastern Standard Time"
            };
            set?.Invoke(job);
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHAJobView.Add(job);
                uow.SaveAllChanges();
            }
            return job.ID;
        }

        static EHAJobView LoadJob(int jobID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyLinkEntities>();
                var job = ctx.EHAJobView.Single(j => j.ID == jobID);
                ctx.Entry(job).Collection(j => j.EHAJobViewNote).Load();
                ctx.Entry(job).Collection(j => j.EHAJobViewStatus).Load();
                return job;
            }
        }

        // CMP-2
        [Fact]
        public void CompleteMultipleLostJobs_AddsPriceAndCostToLostJobsOnly()
        {
            int lost1 = NewJob(status: 4), lost2 = NewJob(status: 4, amount: 0, cost: 0), open = NewJob(status: 1);
            int n = new JobDS(UserID).CompleteMultipleLostJobs(new List<int> { lost1, lost2, open, -1 }, 25m, 10m);
            Assert.Equal(2, n);
            var j1 = LoadJob(lost1);
            Assert.Equal(125, j1.JobAmount);
            Assert.Equal(70m, j1.VendorPrice);
            Assert.Contains(j1.EHAJobViewNote, x => x.Notes.Contains("Lost to Complete wizard"));
            Assert.Equal(25, LoadJob(lost2).JobAmount);
            Assert.Equal(100, LoadJob(open).JobAmount);
        }

        [Fact]
        public void LostJobUoW_MovesJobToLostWithReasonNote()
        {
            int jobID = NewJob(status: 1);
            var reason = new MenuEHALostReason { Name = "Customer fixed it", Status = true, ListOrder = 1, InsertedByID = 1, InsertedDate = DateTime.Now };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().MenuEHALostReason.Add(reason);
                uow.SaveAllChanges();
            }
            Assert.True(new EasyLinkBusiness.JobBusiness.LostJobUoW(jobID, UserID, "quinn").Save(reason.ID, "tap washer"));
            var j = LoadJob(jobID);
            Assert.Equal(4, j.Status);
            Assert.Equal(0, j.JobAmount);
            Assert.Equal(60m, j.VendorPrice);
            Assert.Contains(j.EHAJobViewNote, x => x.Notes.Contains("moved job to lost") && x.Notes.Contains("Reason: Customer fixed it. Comment: tap washer"));
        }
    }
}
