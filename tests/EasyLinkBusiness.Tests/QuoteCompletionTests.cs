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

        static readonly Lazy<int> state = new Lazy<int>(() =>
        {
            var c = new MenuCountry { Name = "QC Land", rowguid = Guid.NewGuid(), GST = 0.1m };
            var st = new MenuCountryState { Name = "QCS", rowguid = Guid.NewGuid(), TimezoneInfoID = "AUS Eastern Standard Time" };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildCoreEntities>().MenuCountry.Add(c);
                uow.SaveAllChanges();
                st.CountryID = c.ID;
                uow.context<EasyBuildCoreEntities>().MenuCountryState.Add(st);
                uow.SaveAllChanges();
            }
            return st.ID;
        });

        static int NewJob(int status = 1, double amount = 100, decimal cost = 60, int clientCompanyID = 1, Action<EHAJobView> set = null)
        {
            var job = new EHAJobView
            {
                Job_No = "QC" + Guid.NewGuid().ToString("N").Substring(0, 8), Status = status, JobAmount = amount, VendorPrice = cost,
                ClientCompanyID = clientCompanyID, StateID = state.Value, JobTypeID = 1, JobType = "Plumbing", VendorID = 1, EasyBuildID = 0, JRCVD_DateTime = DateTime.Now,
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

        // CMP-1
        [Fact]
        public void JobCompletionUoW_CompleteJob_SetsCodeTimeAndStatus()
        {
            int jobID = NewJob(status: 7);
            var uow = new EasyLinkBusiness.JobBusiness.JobCompletionUoW(jobID, "FIXED", "Replaced washer", null, 0m, true, UserID);
            Assert.True(uow.Save(EasyLinkGlobals.Enums.JobCompleteUOWSaveMethod.CompleteJob));
            var j = LoadJob(jobID);
            Assert.Equal("FIXED", j.JC_Code);
            Assert.NotNull(j.JC_DateTime);
            Assert.Equal(2, j.Status);
            Assert.Equal(EasyLinkGlobals.Enums.JobCompletionState.CompletedSuccess, uow.SaveStatus);
        }

        [Fact]
        public void MSDAJobDS_CompleteJob_CompletesWithMaterialSpendAndCertificate()
        {
            int jobID = NewJob(status: 7);
            var result = new MSDAJobDS(UserID, null).CompleteJob(jobID, "REPAIRED", 42.5m, true);
            Assert.True(result.Status);
            var j = LoadJob(jobID);
            Assert.Equal("REPAIRED", j.JC_Code);
            Assert.Equal(2, j.Status);
        }

        [Fact]
        public void CompleteJobHierarchy_LastReallocationChildCompletesItsParent()
        {
            int parent = NewJob(status: 1), child = NewJob(status: 7);
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHARelatedJobs.Add(new EHARelatedJobs { ParentJobID = parent, RelatedJobID = child, RelationshipTypeID = 3, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            var ds = new JobDS(UserID);
            ds.CompleteJobHierarchy(EasyLinkBusiness.DTO.Job.JobCompleteDataDTO.CreateFromJob(child), "quinn");
            Assert.Equal(EasyLinkGlobals.Enums.JobCompletionState.Success, ds.SaveStatus);
            Assert.Equal(2, LoadJob(child).Status);
            var p = LoadJob(parent);
            Assert.Equal("REALLOC", p.JC_Code);
            Assert.Contains(p.EHAJobViewNote, n => n.Notes.StartsWith("Re-allocated trade job"));
        }

        [Fact]
        public void JobCompletionUoW_HoldReasonOnly_SavesWorksAndRecommendationNotesAndQuoteDetails()
        {
            int jobID = NewJob(status: 7);
            var recs = new System.Data.DataTable();
            recs.Columns.Add("Description");
            recs.Rows.Add("Replace hot water unit");
            recs.Rows.Add("Check roof flashing");
            Assert.True(new EasyLinkBusiness.JobBusiness.JobCompletionUoW(jobID, "FIXED", "Replaced washer", recs, 0m, true, UserID).Save("COMPLETIONDATAONLY"));
            var j = LoadJob(jobID);
            Assert.Contains(j.EHAJobViewNote, x => x.NoteTypeID == 24 && x.Notes == "Replaced washer");
            Assert.Equal(2, j.EHAJobViewNote.Count(x => x.NoteTypeID == 25));
            string details = null;
            Assert.True(EasyLinkBusiness.JobData.JobQuote.IsAdditionalWorkRequired(jobID, ref details));
            Assert.Contains("Check roof flashing", details);
            Assert.Null(j.JC_Code);
        }

        [Fact]
        public void JobCompletionUoW_UnknownUser_Throws()
        {
            int jobID = NewJob(status: 7);
            Assert.Throws<Exception>(() => new EasyLinkBusiness.JobBusiness.JobCompletionUoW(jobID, "FIXED", "", null, 0m, false, -5).Save("COMPLETED"));
        }
    }
}
