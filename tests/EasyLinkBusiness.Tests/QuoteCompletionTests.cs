using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DomainObjectServices.Job;
using EasyLinkBusiness.DTO.Job;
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
                uow.context<EasyBuildCoreEntities>().Employees.Add(new Employees { LoginName = u.UserID, FirstName = "Quinn", HourlyRate = 120m, Status = true, rowguid = Guid.NewGuid() });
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
            int lost1 = NewJob(status: 11), lost2 = NewJob(status: 11, amount: 0, cost: 0), open = NewJob(status: 1);
            int n = new JobDS(UserID).CompleteMultipleLostJobs(new List<int> { lost1, lost2, open, -1 }, 25m, 10m);
            Assert.Equal(2, n);
            var j1 = LoadJob(lost1);
            Assert.Equal((125, 2), (j1.JobAmount, j1.Status));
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
            var retired = new MenuEHALostReason { Name = "Retired", Status = false, ListOrder = 2, InsertedByID = 1, InsertedDate = DateTime.Now };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().MenuEHALostReason.AddRange(new[] { reason, retired });
                uow.SaveAllChanges();
            }
            Func<bool, IEnumerable<string>> ddl = active => JobImmutables.LostReason.GetLostReasonsForDDL(active).Select(i => i.Value);
            Assert.Contains(reason.ID.ToString(), ddl(true));
            Assert.DoesNotContain(retired.ID.ToString(), ddl(true));
            Assert.Contains(retired.ID.ToString(), ddl(false));
            Assert.True(new JobBusiness.LostJobUoW(jobID, UserID, "quinn").Save(reason.ID, "tap washer"));
            var j = LoadJob(jobID);
            Assert.Equal(4, j.Status);
            Assert.Equal(0, j.JobAmount);
            Assert.Equal(60m, j.VendorPrice);
            Assert.Contains(j.EHAJobViewNote, x => x.Notes.Contains("moved job to lost") && x.Notes.Contains("Reason: Customer fixed it. Comment: tap washer"));

            // a job that does not load is not saved over
            int unloadable = NewJob(status: 1, set: x => x.TimezoneInfoID = "Nowhere Standard Time");
            Assert.Throws<EasyLinkGlobals.EasyLinkException>(() => new JobBusiness.LostJobUoW(unloadable, UserID, "quinn").Save(reason.ID, ""));
            Assert.Equal(("1 Test St", (int?)1), (LoadJob(unloadable).Address, LoadJob(unloadable).Status));
        }

        [Fact]
        public void CheckEmergencyCancellationRule_RuleWithoutCalloutProduct_NotesThatItDidNotFire()
        {
            int client = NewReceiptClient();
            string code = "CXL" + Guid.NewGuid().ToString("N").Substring(0, 6);
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyLinkEntities>();
                var cc = new EHAJobCompletionCode { Code = code, Description = "Cancelled", Status = true };
                var rule = new EHAProductCancellationRule { ClientCompanyID = client, WorkTypeID = 1, AllocatedDiscountedCalloutFee = 0.5m, AllocatedDiscountedCalloutCost = 0.25m,
                    DestinationJobStatusID = 2, Status = true, InsertedByID = UserID, InsertedDate = DateTime.Now, WithEffectDate = DateTime.Now.AddDays(-1) };
                ctx.EHAJobCompletionCode.Add(cc);
                ctx.EHAProductCancellationRule.Add(rule);
                uow.SaveAllChanges();
                ctx.EHAProductCancellationRuleCompletionCode.Add(new EHAProductCancellationRuleCompletionCode { CancellationRuleID = rule.ID, CompletionCodeID = cc.ID, InsertedByID = UserID, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            int ruled = NewJob(clientCompanyID: client, set: j => { j.WorkTypeID = 1; j.JC_Code = code.ToLower(); j.JRCVD_DateTime = DateTime.Now; });
            int other = NewJob(clientCompanyID: client, set: j => { j.WorkTypeID = 1; j.JC_Code = "FIXED"; });
            var ds = new JobDS(UserID);
            Assert.False(ds.CheckEmergencyCancellationRuleExistsForJob(ruled));
            Assert.Contains(LoadJob(ruled).EHAJobViewNote, n => n.NoteTypeID == 29 && n.Notes.StartsWith("This job should have been cancelled IAW QC Insurance policy"));
            Assert.False(ds.CheckEmergencyCancellationRuleExistsForJob(other));
            Assert.Empty(LoadJob(other).EHAJobViewNote);
        }

        // CMP-1
        [Fact]
        public void JobCompletionUoW_CompleteJob_SetsCodeTimeAndStatus()
        {
            int jobID = NewJob(status: 7);
            var uow = new JobBusiness.JobCompletionUoW(jobID, "FIXED", "Replaced washer", null, 0m, true, UserID);
            Assert.True(uow.Save(EasyLinkGlobals.Enums.JobCompleteUOWSaveMethod.CompleteJob));
            var j = LoadJob(jobID);
            Assert.Equal("FIXED", j.JC_Code);
            Assert.NotNull(j.JC_DateTime);
            Assert.Equal(2, j.Status);
            Assert.Equal(EasyLinkGlobals.Enums.JobCompletionState.CompletedSuccess, uow.SaveStatus);
            int held = NewJob(status: 7, clientCompanyID: 1373); // this client's jobs are held on completion
            Assert.True(new JobBusiness.JobCompletionUoW(held, "FIXED", "", null, 0m, false, UserID).Save(EasyLinkGlobals.Enums.JobCompleteUOWSaveMethod.CompleteJob));
            Assert.Equal(6, LoadJob(held).Status);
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
            Assert.Null(DTO.Job.JobCompleteDataDTO.CreateFromJob(int.MaxValue));
            ds.CompleteJobHierarchy(DTO.Job.JobCompleteDataDTO.CreateFromJob(child), "quinn");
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
            Assert.True(new JobBusiness.JobCompletionUoW(jobID, "FIXED", "Replaced washer", recs, 0m, true, UserID).Save("COMPLETIONDATAONLY"));
            var j = LoadJob(jobID);
            Assert.Contains(j.EHAJobViewNote, x => x.NoteTypeID == 24 && x.Notes == "Replaced washer");
            Assert.Equal(2, j.EHAJobViewNote.Count(x => x.NoteTypeID == 25));
            string details = null;
            Assert.True(JobData.JobQuote.IsAdditionalWorkRequired(jobID, ref details));
            Assert.Contains("Check roof flashing", details);
            Assert.Null(j.JC_Code);
        }

        [Fact]
        public void JobCompletionUoW_UnknownUser_Throws()
        {
            int jobID = NewJob(status: 7);
            Assert.Throws<Exception>(() => new JobBusiness.JobCompletionUoW(jobID, "FIXED", "", null, 0m, false, -5).Save("COMPLETED"));
        }

        // FBK-1
        static (int cat, int type, int sev, int resolved) NewFeedbackMenus()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            var cat = new MenuEHAJobFeedbackCategory { Name = "Rude " + tag, Status = true, ListOrder = 1, AttachToVendor = false };
            var type = new MenuEHAJobFeedbackType { Name = "Complaint " + tag, Status = true, ListOrder = 1 };
            var sev = new MenuEHAJobFeedbackSeverity { Name = "High " + tag, Status = true, ListOrder = 1 };
            var resolved = new MenuEHAJobFeedbackStatus { Name = "Resolved " + tag, Status = false, ListOrder = 9 };
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyLinkEntities>();
                ctx.MenuEHAJobFeedbackCategory.Add(cat);
                ctx.MenuEHAJobFeedbackType.Add(type);
                ctx.MenuEHAJobFeedbackSeverity.Add(sev);
                ctx.MenuEHAJobFeedbackStatus.Add(resolved);
                uow.SaveAllChanges();
            }
            return (cat.ID, type.ID, sev.ID, resolved.ID);
        }

        [Fact]
        public void FeedbackUoW_LogEscalateResolve_AndActiveFeedbackList()
        {
            var m = NewFeedbackMenus();
            int job1 = NewJob(status: 6), job2 = NewJob(status: 2);
            var log = new JobBusiness.FeedbackUoW(job1, UserID, "quinn");
            log.AddFeedback(0, "Tech was rude", "REF1", m.cat, "Rude", m.type, "Complaint", m.sev, "High");
            Assert.False(log.Save());
            var log2 = new JobBusiness.FeedbackUoW(job2, UserID, "quinn");
            log2.AddFeedback(0, "Left mess", "REF2", m.cat, "Rude", m.type, "Complaint", m.sev, "High");
            log2.Save();
            Assert.True(log.FeedbackID > 0 && log2.FeedbackID > log.FeedbackID);

            var ds = new JobFeedbackDS(UserID, null);
            Assert.Equal(new[] { log2.FeedbackID, log.FeedbackID }, ds.GetActiveFeedback(null, null, m.cat, null, null, "id", "desc").Select(f => f.ID).ToArray());

            var esc = new JobBusiness.FeedbackUoW(job1, UserID, "quinn");
            esc.AddEscalation(log.FeedbackID, true, "REF1-B");
            esc.AddEscalationEmail("a@example.com", "b@example.com", "Escalation", "Please call");
            esc.Save();
            var fb = new JobData.JobFeedback { JobID = job1 };
            fb.Load();
            Assert.True(fb.Escalated);
            Assert.Equal("REF1-B", fb.Reference);
            Assert.Equal(EasyLinkGlobals.Enums.JobFeedbackStatus.Escalated, fb.StatusID);

            // taking the escalation off does not escalate
            var deEsc = new JobBusiness.FeedbackUoW(job2, UserID, "quinn");
            deEsc.AddEscalation(log2.FeedbackID, false, "REF2");
            deEsc.Save();
            Assert.Equal(new[] { 1 }, JobData.JobFeedbackStatus.GetJobFeedbackStatuses(log2.FeedbackID).Rows.Cast<System.Data.DataRow>().Select(r => (int)r["StatusID"]).ToArray());

            // resolving the feedback of a held job completes the job and takes the feedback off the active list
            var res = new JobBusiness.FeedbackUoW(job1, UserID, "quinn");
            res.AddStatusChange(log.FeedbackID, (EasyLinkGlobals.Enums.JobFeedbackStatus)m.resolved);
            Assert.True(res.Save());
            Assert.Equal(2, LoadJob(job1).Status);
            Assert.Equal(new[] { 1, 2, m.resolved }, JobData.JobFeedbackStatus.GetJobFeedbackStatuses(log.FeedbackID).Rows.Cast<System.Data.DataRow>().Select(r => (int)r["StatusID"]).ToArray());
            Assert.Equal(new[] { log2.FeedbackID }, ds.GetActiveFeedback(null, null, m.cat, null, null, null, null).Select(f => f.ID).ToArray());
            var notes = LoadJob(job1).EHAJobViewNote.Where(n => n.NoteTypeID == 14).Select(n => n.Notes).ToList();
            Assert.Contains(notes, n => n.Contains("changed Reference from REF1 to REF1-B"));
            Assert.Contains(notes, n => n.Contains("Subject: Escalation"));
        }

        [Fact]
        public void FeedbackStatuses_ChangesMayNotGoBackAndHiddenStatusesShowOnlyWhenCurrent()
        {
            var m = NewFeedbackMenus();
            var hidden = new MenuEHAJobFeedbackStatus { Name = "Legal " + m.cat, Status = true, ListOrder = 5, HideUntilActive = true };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().MenuEHAJobFeedbackStatus.Add(hidden);
                uow.SaveAllChanges();
            }
            Assert.True(JobData.JobFeedbackStatus.ValidateStatusChange(1, m.resolved));
            Assert.False(JobData.JobFeedbackStatus.ValidateStatusChange(m.resolved, 2));
            Assert.DoesNotContain(JobData.JobFeedbackStatus.GetFeedbackStatusesForDDL(true), i => i.Value == hidden.ID.ToString());
            Assert.Contains(JobData.JobFeedbackStatus.GetFeedbackStatusesForDDL(true, hidden.ID), i => i.Value == hidden.ID.ToString());
            Assert.DoesNotContain(JobData.JobFeedbackStatus.GetFeedbackStatusesForDDL(true), i => i.Value == m.resolved.ToString());
        }

        [Theory]
        [InlineData("Nope", "ASC")]
        [InlineData("ID", "sideways")]
        public void GetActiveFeedback_UnknownSortColumnOrOrder_Throws(string column, string order)
        {
            Assert.Throws<ArgumentException>(() => new JobFeedbackDS(UserID, null).GetActiveFeedback(null, null, null, null, null, column, order));
        }

        // QUO-2
        [Fact]
        public void AddNewVariation_ThenAcceptVariation_FoldsTheQuoteIntoJobPrices()
        {
            int jobID = NewJob(status: 7, amount: 100, cost: 60, set: j => j.WorkTypeID = 1);
            var ds = new JobQuoteDS();
            var labour = new List<JobQuoteItemInfieldDTO> { new JobQuoteItemInfieldDTO { Description = "Labour <b>1h</b>", Price = 90m, Cost = 50m, Quantity = 1.5m } };
            var parts = new List<JobQuoteItemInfieldDTO> { new JobQuoteItemInfieldDTO { Description = "Valve", Price = 20m, Cost = 12m, Quantity = 2m },
                                                           new JobQuoteItemInfieldDTO { Description = " ", Price = 5m, Cost = 1m, Quantity = 1m } };
            var added = ds.AddNewVariation(UserID, jobID, labour, parts, "Infield Manual Variation", null, new EasyLinkGlobals.Enums.QuoteIntegrationMode());
            Assert.True(added.Status);
            Assert.Equal(true, added.Data["BADFREEFORMS"]);
            Assert.Equal(false, added.Data["QUOTEACCEPTED"]);
            Assert.Equal(100, LoadJob(jobID).JobAmount);

            int headerID = (int)added.Data["QUOTEHEADERID"];
            var accepted = ds.AcceptVariation(jobID, headerID, UserID, null, EasyLinkGlobals.Enums.QuoteIntegrationMode.Accept, EasyLinkGlobals.Enums.QuoteIntegrationSource.Variation);
            Assert.Equal(true, accepted.Data["QUOTEACCEPTED"]);
            var j = LoadJob(jobID);
            Assert.Equal(100 + 135 + 40, j.JobAmount);
            Assert.Equal(60m + 75m + 24m, j.VendorPrice);
            Assert.Contains(j.EHAJobViewNote, n => n.Notes.StartsWith("Job prices changed due to acceptance of quote via variation"));
            Assert.Equal(false, ds.AcceptVariation(jobID, headerID, UserID, null, EasyLinkGlobals.Enums.QuoteIntegrationMode.Accept, EasyLinkGlobals.Enums.QuoteIntegrationSource.Variation).Data["QUOTEACCEPTED"]);
        }

        [Fact]
        public void MSDAJobDS_AcceptJobVariation_AcceptsOnlyTheJobsOwnQuote()
        {
            int jobID = NewJob(amount: 50, cost: 20, set: j => j.WorkTypeID = 2), other = NewJob(set: j => j.WorkTypeID = 2);
            var items = new List<JobQuoteItemFreeformDTO> { new JobQuoteItemFreeformDTO { Description = "Extra tap", Price = 30m, Cost = 10m, Quantity = 2 } };
            int headerID = (int)new JobQuoteDS().AddNewVariation(UserID, jobID, null, items, "Tap", null).Data["QUOTEHEADERID"];
            var ds = new MSDAJobDS(UserID, null);
            Assert.True(ds.AcceptJobVariation(other, headerID).ErrorMessages.ContainsKey("Error:AcceptJobVariation"));
            Assert.True(ds.AcceptJobVariation(jobID, headerID).Status);
            Assert.Equal(110, LoadJob(jobID).JobAmount);
            Assert.Equal(100, LoadJob(other).JobAmount);
        }

        [Theory]
        [InlineData(true, "Label", "Job does not exist")]
        [InlineData(false, "", "Quote Header Text not provided")]
        public void AddNewVariation_RejectsUnknownJobOrEmptyLabel(bool unknownJob, string label, string message)
        {
            int jobID = unknownJob ? -1 : NewJob(set: j => j.WorkTypeID = 1);
            var r = new JobQuoteDS().AddNewVariation(UserID, jobID, new List<JobQuoteItemClientProductDTO>(), new List<JobQuoteItemFreeformDTO>(), label, null);
            Assert.False(r.Status);
            Assert.Equal(message, r.ErrorMessages["valFatal"]);
        }

        // a technician of a vendor with client prices (in hours 60 a job) on a client whose labour sells at 100 an hour for the group and whose parts carry 25%
        static (int tech, int client, int group) NewVariationPricing(bool vendorPriced = true)
        {
            int client = new Random().Next(700000, 900000), group = new Random().Next(700000, 900000), vendor = new Random().Next(700000, 900000);
            var company = new Company { LetterheadName = "QC Variations", Status = true, rowguid = Guid.NewGuid(), CountryID = 1, AddressCountryID = 1, VariationMarkUpDefault = 0.25m };
            var tech = new Users { UserID = "qt" + Guid.NewGuid().ToString("N").Substring(0, 6), FirstName = "Tess", LastName = "Tech", Status = true, VendorID = vendor };
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyBuildCoreEntities>();
                ctx.Company.Add(company);
                ctx.ClientCompanyHourlyRate.Add(new ClientCompanyHourlyRate { ClientCompanyID = client, CompanyID = 1, JobTypeGroupID = group, InHoursHourlyRate = 100m, OutHoursHourlyRate = 150m,
                    PublicHolidayHourlyRate = 200m, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.context<EasyLinkEntities>().Users.Add(tech);
                uow.SaveAllChanges();
                ctx.ClientCompanyInternalCompany.Add(new ClientCompanyInternalCompany { ClientCompanyID = client, CompanyID = company.ID, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            if (vendorPriced)
                EmergencyJobTests.Sql("INSERT INTO vendorclientprice (vendorid, clientid, inhoursprice, outhoursprice) VALUES (@p0, @p1, 60, 90)", vendor, client);
            return (tech.ID, client, group);
        }

        static JobVariationDTO NewVariation(int jobID, int client, int group)
        {
            var v = new JobVariationDTO { JobID = jobID, ClientID = client, JobTypeGroupID = group, JobPriceType = 1, VariationLabel = "Extra pipework", CustomerMarkup = 0.1m, CustomerDiscount = 0.5m };
            v.Labour.Add(new JobVariationItemDTO { Description = "Replace pipe", Quantity = 2m });
            v.Labour.Add(new JobVariationItemDTO { Description = "Less travel", Quantity = 0.5m, IsReduction = true });
            v.Parts.Add(new JobVariationItemDTO { Description = "Copper pipe", Cost = 40m });
            v.Parts.Add(new JobVariationItemDTO { Description = "Unused valve", Cost = 8m, IsReduction = true });
            return v;
        }

        [Fact]
        public void MSDAJobDS_AddJobVariation_PricesTheTechniciansLabourAndPartsThenAccepts()
        {
            var p = NewVariationPricing();
            int jobID = NewScheduledJob(p.client);
            var ds = new MSDAJobDS(p.tech, null);
            var r = ds.AddJobVariation(NewVariation(jobID, p.client, p.group));
            Assert.True(r.Status);
            var labour = r.VariationResult.Labour[0];
            var part = r.VariationResult.Parts[0];
            Assert.Equal((220m, 110m), (labour.PriceToCustomer, labour.PriceToCustomerDiscounted));
            Assert.Equal((55m, 27.5m), (part.PriceToCustomer, part.PriceToCustomerDiscounted));
            Assert.Equal(-1m, r.VariationResult.Parts[1].Quantity);
            Assert.Equal(0, LoadJob(jobID).JobAmount);

            Assert.True(ds.AcceptJobVariation(jobID, r.QuoteHeaderID).Status);
            var j = LoadJob(jobID);
            Assert.Equal(200 - 50 + 50 - 10, j.JobAmount);
            Assert.Equal(120m - 30m + 40m - 8m, j.VendorPrice);
        }

        [Theory]
        [InlineData(false, true, "User has no VendorID")]
        [InlineData(true, false, "Cannot Price the variation")]
        public void MSDAJobDS_AddJobVariation_RefusesAUserWithoutVendorOrAnUnpricedVendor(bool technician, bool vendorPriced, string reason)
        {
            var p = NewVariationPricing(vendorPriced);
            int jobID = NewScheduledJob(p.client), user = technician ? p.tech : UserID;
            var r = new MSDAJobDS(user, null).AddJobVariation(NewVariation(jobID, p.client, p.group));
            Assert.Equal("Error adding variation to Scheduled Job, see log", r.ErrorMessages["Error:AddJobVariation"]);
            using (var uow = new UnitOfWorkMC())
                Assert.Contains(uow.context<EasyLinkEntities>().EHAErrorLog.Where(e => e.UserID == user).ToList(), e => e.ErrorMessage.Contains("JobID: " + jobID) && e.ErrorMessage.Contains(reason));
            Assert.Equal(0, JobData.JobQuote.QuoteHeader.GetQuoteHeadersDT(jobID, false).Rows.Count);
        }

        // QUO-1
        static int NewScheduledJob(int clientCompanyID = 1)
        {
            int jobID = NewJob(status: 15, amount: 0, cost: 0, clientCompanyID: clientCompanyID, set: j => j.WorkTypeID = 2);
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHAJobViewScheduled.Add(new EHAJobViewScheduled { JobID = jobID, EmergencyID = 2, InsertedByID = UserID, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            return jobID;
        }

        [Fact]
        public void ScheduledQuote_RequestReceiveProvideAccept_FoldsQuoteIntoJobPrices()
        {
            int jobID = NewScheduledJob();
            var await = new JobBusiness.ScheduleJobAwaitQuoteUoW(jobID, UserID, "quinn");
            await.JobType(1, "Roof repair");
            await.EmailQuoteRequest("Quote please", "tradie@example.com", "Please quote the roof", "ops@example.com");
            await.UpdateStatus();
            Assert.True(await.Save());

            var receive = new JobBusiness.ScheduleJobReceiveQuoteUoW(jobID, UserID, "quinn");
            receive.AddQuoteText("Replace 12 tiles: $500");
            receive.AddStatus();
            Assert.True(receive.Save());

            int keep = EmergencyJobTests.Id("INSERT INTO ehaquoteinclusion (itemdescription, status, listorder) VALUES ('Rubbish removed', true, 1)");
            int drop = EmergencyJobTests.Id("INSERT INTO ehaquoteinclusion (itemdescription, status, listorder) VALUES ('Council permit', true, 2)");
            int guard = EmergencyJobTests.Id("INSERT INTO ehasetpriceproduct (itemdescription, price, cost, status, listorder) VALUES ('Gutter guard', 40, 25, true, 1)");
            var provide = new JobBusiness.ScheduledJobProvideQuoteUoW(jobID, UserID, "quinn");
            provide.AddScopeType(1, 2, "Replace tiles", 2m);
            provide.AddSoWNotes(new List<int> { keep, drop });
            provide.AddSetPrice(new Dictionary<int, int> { { guard, 2 } });
            provide.AddQuotedPrice(500m, null, 650m);
            provide.AddCustomerEmail("Your quote", "See attached", "home@example.com", "ops@example.com", "quote.pdf");
            provide.AddQuote(new System.IO.MemoryStream(new byte[] { 37, 80, 68, 70 }), "quote.pdf");
            provide.AddStatus();
            Assert.True(provide.Save());

            var sj = new JobData.ScheduledJobDetails(jobID);
            sj.Load();
            Assert.Equal("Replace 12 tiles: $500", sj.VendorQuoteText);
            Assert.Equal(0.3m, sj.QuoteMarkup);
            Assert.True(sj.QuoteAttached);
            var j = LoadJob(jobID);
            Assert.Equal("Roof repair", j.JobType);
            Assert.Equal(new[] { 17, 18, 19 }, j.EHAJobViewStatus.OrderBy(x => x.ID).Select(x => x.StatusID).ToArray());
            Assert.Contains(j.EHAJobViewNote, n => n.NoteTypeID == 26 && n.Notes.Contains("Attachment: quote.pdf"));
            using (var uow = new UnitOfWorkMC())
                Assert.Equal(4, uow.context<EasyBuildDocumentEntities>().DALDEFENJobViewDocs.Single(d => d.JobViewID == jobID).FileLength);

            var headers = JobData.JobQuote.QuoteHeader.GetQuoteHeadersDT(jobID, false);
            int headerID = Convert.ToInt32(headers.Rows[0]["ID"]);
            Assert.True(JobData.JobQuote.QuoteHeader.IntegrateQuoteInToJobPrices(jobID, headerID, "quinn", UserID, EasyLinkGlobals.Enums.QuoteIntegrationMode.QuoteAccepted));
            j = LoadJob(jobID);
            Assert.Equal(650 + 2 * 120 + 2 * 40, j.JobAmount);
            Assert.Equal(500m + 2 * 120m + 2 * 25m, j.VendorPrice);
            JobData.JobQuote.QuoteHeader.UpdateQuoteAccepted(headerID, true);
            Assert.False(JobData.JobQuote.QuoteHeader.IntegrateQuoteInToJobPrices(jobID, headerID, "quinn", UserID, EasyLinkGlobals.Enums.QuoteIntegrationMode.QuoteAccepted));
            Assert.Equal(1, JobData.JobQuote.QuoteHeader.GetQuoteHeadersDT(jobID, true).Rows.Count);

            var renote = new JobBusiness.ScheduledJobProvideQuoteUoW(jobID, UserID, "quinn");
            renote.AddSoWNotes(new List<int> { keep });
            renote.AddSetPrice(new Dictionary<int, int> { { guard, 3 } });
            Assert.True(renote.Save());
            Assert.Equal(new[] { keep }, JobData.ScheduledJobInclusions.GetJobInclusions(jobID));
            Assert.Equal(new Dictionary<int, int> { { guard, 3 } }, JobData.ScheduledJobSetPriceList.GetJobSetPriceProducts(jobID));
            Assert.Contains(LoadJob(jobID).EHAJobViewNote, n => n.Notes == "quinn removed the note inclusion: \"Council permit\"");
        }

        [Fact]
        public void ScheduledQuote_TimeAndMaterials_CostsTheContractorsLabourAtItsInHoursRate()
        {
            int jobID = NewScheduledJob(), client = -300000 - new Random().Next(1000000);
            EmergencyJobTests.Sql("INSERT INTO vendorclientprice (vendorid, clientid, inhourshourlyrate, outhourshourlyrate) VALUES (1, @p0, 55, 80)", client);
            var provide = new JobBusiness.ScheduledJobProvideQuoteUoW(jobID, UserID, "quinn");
            provide.AddTimeAndMaterials(90m, 0.2m, client);
            provide.AddQuote(new System.IO.MemoryStream(new byte[] { 37, 80, 68, 70 }), "quote.pdf");
            Assert.True(provide.Save());
            int headerID = Convert.ToInt32(JobData.JobQuote.QuoteHeader.GetQuoteHeadersDT(jobID, false).Rows[0]["ID"]);
            var labour = JobData.JobQuote.QuoteItem.GetQuoteItemsDT(headerID).Select("QuoteItemTypeID = " + (int)EasyLinkGlobals.Enums.QuoteItemType.VendorLabour).Single();
            Assert.Equal(new object[] { 90m, 55m }, new[] { labour["ClientUnitAmount"], labour["VendorUnitAmount"] });
        }

        [Fact]
        public void UpdateNotes_AddsAndRemovesTheScheduledJobsScopeOfWorkInclusions()
        {
            int jobID = NewScheduledJob();
            int keep = EmergencyJobTests.Id("INSERT INTO ehaquoteinclusion (itemdescription, status, listorder) VALUES ('Rubbish removed', true, 1)");
            int drop = EmergencyJobTests.Id("INSERT INTO ehaquoteinclusion (itemdescription, status, listorder) VALUES ('Council permit', true, 2)");
            Assert.True(new JobBusiness.UpdateNotesUoW(jobID, UserID, "quinn").Save(new List<int> { keep, drop }));
            Assert.Equal(new[] { keep, drop }, JobData.ScheduledJobInclusions.GetJobInclusions(jobID).OrderBy(i => i));
            Assert.True(new JobBusiness.UpdateNotesUoW(jobID, UserID, "quinn").Save(new List<int> { keep }));
            Assert.Equal(new[] { keep }, JobData.ScheduledJobInclusions.GetJobInclusions(jobID));
        }

        [Fact]
        public void QuoteHeader_RejectingAQuoteNotYetAccepted_ChangesNothing()
        {
            int jobID = NewJob(amount: 100, cost: 50, set: j => j.WorkTypeID = 2);
            var items = new List<JobData.JobQuote.QuoteItem> { new JobData.JobQuote.QuoteItem("Gutter", 300m, 200m, 1, EasyLinkGlobals.Enums.QuoteItemType.Other, UserID) };
            var header = new JobData.JobQuote.QuoteHeader(jobID, "Gutter quote", 300m, 200m, 0m, UserID, items);
            Assert.Equal("", header.Save());
            int headerID = Convert.ToInt32(JobData.JobQuote.QuoteHeader.GetQuoteHeadersDT(jobID, false).Rows[0]["ID"]);
            Assert.Single(JobData.JobQuote.QuoteItem.GetQuoteItemsDT(headerID).Rows);
            Assert.False(JobData.JobQuote.QuoteHeader.IntegrateQuoteInToJobPrices(jobID, headerID, "quinn", UserID, EasyLinkGlobals.Enums.QuoteIntegrationMode.QuoteRejected));
            Assert.Equal(100, LoadJob(jobID).JobAmount);
        }

        // CMP-5
        [Fact]
        public void JobInvoice_AddJobsTotalRemoveAndExport()
        {
            string number = "INV" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var created = JobData.JobInvoice.SaveInvoiceDetails(number, "quinn");
            Assert.Equal("", created.ErrorMessage);
            int inv = created.InvoiceID;
            int client = new Random().Next(700000, 900000);
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildCoreEntities>().ClientCompanyInternalCompany.Add(new ClientCompanyInternalCompany { ClientCompanyID = client, CompanyID = 1,
                    InHoursStartTime = TimeSpan.FromHours(8).Ticks, InHoursFinishTime = TimeSpan.FromHours(17).Ticks, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            int job1 = NewJob(status: 2, amount: 200, clientCompanyID: client, set: j => { j.GSTRate = 0.1m; j.JC_Code = "FIXED"; });
            int job2 = NewJob(status: 2, amount: 100, clientCompanyID: client, set: j => j.GSTRate = 0.1m);
            Assert.Equal("", new JobData.JobInvoice(job1, inv).SaveJobInvoiceDetails());
            Assert.Equal("", new JobData.JobInvoice(job2, inv).SaveJobInvoiceDetails());
            Assert.Equal("", JobData.JobInvoice.SaveInvoiceTotal(inv));
            Assert.Equal(0.1m, Math.Round(JobData.JobInvoice.GetInvoicedGSTValue(inv.ToString()), 4));
            Assert.Equal(2, JobData.JobInvoice.GetInvoiceJobGridData(inv, UserID).Rows.Count);
            Assert.Equal(2, JobData.JobInvoice.GetInvoiceStatus(inv));

            string file = null;
            byte[] xlsx;
            using (var uow = new UnitOfWorkMC())
                xlsx = new EntityServices.Job.JobInvoiceES(uow).GetExport(UserID, inv, ref file);
            using (var pkg = new OfficeOpenXml.ExcelPackage(new System.IO.MemoryStream(xlsx)))
            {
                var ws = pkg.Workbook.Worksheets["Invoiced Jobs"];
                Assert.Equal("Job Number", ws.Cells[1, 3].Text);
                Assert.Equal(new[] { LoadJob(job1).Job_No, LoadJob(job2).Job_No }, new[] { ws.Cells[2, 3].Text, ws.Cells[3, 3].Text }.OrderBy(x => x == LoadJob(job2).Job_No).ToArray());
            }
            var rows = new System.Data.DataTable(); // the export select, run as its caller runs it
            using (var cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            using (var cmd = new System.Data.SqlClient.SqlCommand(JobData.JobInvoice.GetInvoiceJobExportSelect(), cn) { CommandType = System.Data.CommandType.StoredProcedure })
            {
                cmd.Parameters.AddWithValue("@InvoiceID", inv);
                new System.Data.SqlClient.SqlDataAdapter(cmd).Fill(rows);
            }
            Assert.Equal(new[] { (LoadJob(job1).Job_No, 220d), (LoadJob(job2).Job_No, 110d) },
                rows.Rows.Cast<System.Data.DataRow>().Select(r => ((string)r["Job Number"], Math.Round((double)r["Calculated Cost inc GST"], 2))).OrderBy(x => x.Item2 < 200));

            Assert.Equal("", new JobData.JobInvoice(job2, inv).RemoveJob());
            JobData.JobInvoice.SetInvoiceStatus(inv, false);
            Assert.Equal("", new JobData.JobInvoice(inv, number, "2026-12-01", "On account").UpdateInvoiceDetails());
            var loaded = new JobData.JobInvoice(inv);
            loaded.LoadInvoiceDetails();
            Assert.Equal(number, loaded.InvoiceNumber);
            Assert.Equal(new DateTime(2026, 12, 1).ToString(), loaded.InvoiceDate);
            Assert.False(loaded.InvoiceStatus);
            var row = JobData.JobInvoice.GetInvoiceGridData().Rows.Cast<System.Data.DataRow>().Single(r => (int)r["ID"] == inv);
            Assert.Equal(200d, row["TotalInvoiced"]);
            Assert.Null(LoadJob(job2).InvoiceID);
        }

        [Fact]
        public void JobInvoice_UnknownInvoice_HasNoGSTAndNoStatus()
        {
            Assert.Equal(0m, JobData.JobInvoice.GetInvoicedGSTValue("-1"));
            Assert.Equal(0, JobData.JobInvoice.GetInvoiceStatus(-1));
        }

        [Fact]
        public void InvoiceRuleDS_SavesRulesAndRefusesDuplicatesAndOverlaps()
        {
            int client = new Random().Next(700000, 900000);
            var ds = new DomainObjectServices.Admin.InvoiceRuleDS(UserID, null);
            Assert.True(ds.SaveInvoiceRule(0, true, client, false, 0m, 100m, true).Status);
            Assert.True(ds.SaveInvoiceRule(0, true, client, false, 200m, 500m, true).Status);
            Assert.Equal("A matching rule already exists.", Assert.Throws<Exception>(() => ds.SaveInvoiceRule(0, true, client, false, 0m, 100m, true)).Message);
            Assert.Equal("An overlap of amounts exists in another rule for this company.", Assert.Throws<Exception>(() => ds.SaveInvoiceRule(0, true, client, false, 50m, 250m, true)).Message);

            int id;
            using (var uow = new UnitOfWorkMC())
                id = uow.context<EasyLinkEntities>().EHAInvoiceRule.Where(r => r.ClientCompanyID == client && r.AmountGT == 200m).Select(r => r.ID).Single();
            Assert.True(ds.SaveInvoiceRule(id, false, client, true, 200m, 400m, null).Status);
            var rule = (EasyLinkBusiness.DTO.Admin.EHAInvoiceRuleDTO)ds.GetInvoiceRule(id).Data["InvoiceRule"];
            Assert.Equal(400, rule.AmountLT);
            Assert.False(rule.Status);
            Assert.False(ds.GetInvoiceRule(-1).Status);
            Assert.Contains(ds.GetInvoiceRuleListForJQGrid(1, 1000, "ID", "desc", "0").rows, r => r.id == id);
        }

        // CMP-3
        static int NewClientWithTasks(params int[] jobEvents)
        {
            int client = new Random().Next(700000, 900000);
            using (var uow = new UnitOfWorkMC())
            {
                foreach (int ev in jobEvents)
                    uow.context<EasyLinkEntities>().MenuEHACommunicationTask.Add(new MenuEHACommunicationTask { Name = "QC task " + ev, Status = true, ClientCompanyID = client, JobEventID = ev,
                        MaximumRetries = 3, ProcessInMessagePump = true, HandlerID = 1 });
                uow.SaveAllChanges();
            }
            return client;
        }

        static List<EHAJobCommunicationQueue> Queue(int jobID)
        {
            using (var uow = new UnitOfWorkMC())
                return uow.context<EasyLinkEntities>().EHAJobCommunicationQueue.Where(q => q.JobID == jobID).OrderBy(q => q.ID).ToList();
        }

        [Fact]
        public void SendJobCompletionDocuments_QueuesTheJobSheetAndMarksItSent()
        {
            int client = NewClientWithTasks(12);
            int jobID = NewJob(status: 2, clientCompanyID: client);
            var sheet = new EHAJobViewDoc { JobViewID = jobID, Filename = "jobsheet", FileType = "pdf", FileAttachment = new byte[] { 1, 2 }, FileLength = 2, AttachmentTypeID = 1, InsertedByID = UserID, InsertedDate = DateTime.Now };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildDocumentEntities>().DALDEFENJobViewDocs.Add(sheet);
                uow.SaveAllChanges();
            }
            var ds = new JobDS(UserID);
            Assert.Equal(sheet.ID, ds.GetLatestJobSheet(jobID).ID);
            var q = ds.SendJobCompletionDocuments(jobID, sheet.ID);
            Assert.NotNull(q);
            Assert.Equal(sheet.ID, SendCompletionDTO.Deserialise(Queue(jobID).Single().ArgumentCache).JobDocumentID);
            using (var uow = new UnitOfWorkMC())
                Assert.Equal(UserID, uow.context<EasyBuildDocumentEntities>().DALDEFENJobViewDocs.Single(d => d.ID == sheet.ID).ExternalUploadByID);
        }

        [Fact]
        public void JobCompletionUoW_CompleteJob_SendsAnUnsentJobSheet()
        {
            int jobID = NewJob(status: 7, clientCompanyID: NewClientWithTasks(12));
            var sheet = new EHAJobViewDoc { JobViewID = jobID, Filename = "jobsheet", FileType = "pdf", FileAttachment = new byte[] { 1 }, FileLength = 1, AttachmentTypeID = 1, InsertedDate = DateTime.Now };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildDocumentEntities>().DALDEFENJobViewDocs.Add(sheet);
                uow.SaveAllChanges();
            }
            Assert.True(new JobBusiness.JobCompletionUoW(jobID, "FIXED", "", null, 0m, false, UserID).Save("COMPLETED"));
            Assert.Equal(sheet.ID, SendCompletionDTO.Deserialise(Queue(jobID).Last().ArgumentCache).JobDocumentID);
            Assert.False(new MSDAJobDS(UserID, null).GetExistingCompletionReport(jobID).Status);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void QueueJobDoc_QueuesPreviewOrSignOffWithThePayload(bool preview)
        {
            int client = NewClientWithTasks(preview ? 17 : 27);
            int jobID = NewJob(status: 9, clientCompanyID: client);
            var payload = new CompletionDataPayloadDTO { emailTO = "home@example.com", workCompleted = "Fixed leak", completionCode = "FIXED", jobRecommendations = new List<string> { "Replace hose" } };
            Assert.True(new MSDAJobDS(UserID, null).QueueJobDoc(jobID, preview, payload).Status);
            Assert.False(new MSDAJobDS(UserID, null).QueueJobDoc(NewJob(status: 9), preview, payload, true).Status); // no task for the event
            var dto = GenerateCompletionDTO.Deserialise(Queue(jobID).Single().ArgumentCache);
            Assert.Equal(preview, dto.isPreview);
            Assert.Equal("Fixed leak", dto.payload.workCompleted);
            Assert.Equal(new[] { "Replace hose" }, dto.payload.jobRecommendations);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)] // client 2677: the DRATERIO report service
        public void QueueJobDoc_RunNow_ReturnsTheReportFromTheReportService(bool draterio)
        {
            if (draterio)
                EmergencyJobTests.Sql("INSERT INTO clientcompany (id, name, groupcompany, status, rowguid, sendauthorisationcontract, allowassessmentdownload, removeadjusterreference) "
                    + "VALUES (2677, 'DRATERIO', false, true, gen_random_uuid(), false, false, false) ON CONFLICT DO NOTHING");
            int client = draterio ? 2677 : NewReceiptClient(), group = new Random().Next(700000, 900000);
            var jobType = new MenuEHAJobType { Code = "PLUMB", Description = "Plumbing", JobTypeGroupID = group };
            var product = new MenuClientSubscriptionProduct { ClientProductID = 1, ClientCompanyID = client, Name = "Home Assist", Status = true, InsertedDate = DateTime.Now };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().MenuEHAJobType.Add(jobType);
                uow.context<EasyLinkEntities>().MenuEHACommunicationTask.Add(new MenuEHACommunicationTask { Name = "QC sign off", Status = true, ClientCompanyID = client, JobEventID = 27, HandlerID = 1 });
                uow.context<EasyBuildClientEntities>().MenuClientSubscriptionProduct.Add(product);
                uow.SaveAllChanges();
                uow.context<EasyBuildClientEntities>().JobTypeGroupClientProduct.Add(new JobTypeGroupClientProduct { JobTypeGroupID = group, ClientSubscriptionProductID = product.ID, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            int jobID = NewJob(status: 9, clientCompanyID: client, set: j => j.JobTypeID = jobType.ID);
            var r = new MSDAJobDS(UserID, null).QueueJobDoc(jobID, false, new CompletionDataPayloadDTO { completionCode = "FIXED" }, true, "https://reports.invalid", !draterio);
            string report = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String((string)r.Data["Report"]));
            Assert.Contains(draterio ? "\"JobID\": " + jobID : "Job: " + jobID + "\nCompletion code: FIXED\nProduct: Home Assist", report);
            Assert.Contains("FIXED", report);
            Assert.True(Queue(jobID).Single().IsCompleted);
        }

        // CMP-4
        static int NewReceiptClient()
        {
            var client = new ClientCompany { Name = "QC Insurance", ABN = "51 824 753 556", Status = true, rowguid = Guid.NewGuid() };
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyBuildCoreEntities>();
                ctx.ClientCompany.Add(client);
                uow.SaveAllChanges();
                var office = new ClientOffice { ClientCompanyID = client.ID, Status = true, rowguid = Guid.NewGuid() };
                ctx.ClientOffice.Add(office);
                uow.SaveAllChanges();
                ctx.ClientContact.Add(new ClientContact { ClientOfficeID = office.ID, NominatedJALVIRENContact = true, Status = true, rowguid = Guid.NewGuid() });
                ctx.ClientOfficeAddress.Add(new ClientOfficeAddress { ClientOfficeID = office.ID, StreetNo = "9", StreetName = "Queen", PostCode = "3000", AddressTypeID = 1, rowguid = Guid.NewGuid() });
                uow.SaveAllChanges();
                var company = new Company { LetterheadName = "QC Services", StreetName = "King", Suburb = "Melbourne", Status = true, rowguid = Guid.NewGuid(), CountryID = 1, AddressCountryID = 1 };
                ctx.Company.Add(company);
                uow.SaveAllChanges();
                uow.context<EasyLinkEntities>().EHAClientCompanyWorkTypeMap.Add(new EHAClientCompanyWorkTypeMap { EmergencyClientID = client.ID, ScheduledClientID = client.ID, CompanyID = company.ID, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            return client.ID;
        }

        static int NewSubscriberJob(double amount, decimal mats = 0m, int clientCompanyID = 1)
        {
            int jobID = NewJob(status: 2, amount: amount, clientCompanyID: clientCompanyID, set: j => { j.MaterialSpend = mats; j.ExternalID = "CLM-" + j.Job_No; });
            var member = new Member { ClientCompanyID = 1, FirstName = "Pat", LastName = "Payer", SourceID = 1, ApplicationID = 1 };
            var product = new MemberProduct { Member = member, ClientSubscriptionProductID = 1, SourceID = 1, ApplicationID = 1, Status = true, InsertedByID = 1, InsertedDate = DateTime.Now };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildClientEntities>().MemberProduct.Add(product);
                uow.SaveAllChanges();
                uow.context<EasyBuildClientEntities>().MemberJob.Add(new MemberJob { MemberID = member.ID, MemberProductID = product.ID, JobID = jobID, InsertedByID = 1, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            return jobID;
        }

        [Fact]
        public void StarteGatePaymentAttempt_SendsTheJobAmountWithGSTToTheGateway()
        {
            int jobID = NewSubscriberJob(100, 20m);
            string url = new JobDS(UserID).StarteGatePaymentAttempt(jobID, EasyLinkGlobals.Enums.PaymentGateway.PaymentFlowMethod.eGateDR);
            var order = EasyLinkExternalInterfaces.ANZ.DigitalOrder.Sent.Last(o => o.JobID == jobID);
            Assert.Equal(13200, order.AmountInCents);
            Assert.Contains("vpc_Amount=13200", url);
            Assert.Contains(LoadJob(jobID).EHAJobViewNote, n => n.NoteTypeID == 10 && n.Notes.StartsWith("Payment attempt initiated"));
        }

        [Fact]
        public void PaymentAttempts_RefuseAZeroAmountOrAJobWithoutSubscriber()
        {
            var ds = new JobDS(UserID);
            Assert.Throws<EasyLinkGlobals.EasyLinkException>(() => ds.StarteGatePaymentAttempt(NewSubscriberJob(0), EasyLinkGlobals.Enums.PaymentGateway.PaymentFlowMethod.eGateDR));
            Assert.Throws<EasyLinkGlobals.EasyLinkException>(() => ds.StartBRARETRAPaymentAttempt(NewSubscriberJob(0)));
            Assert.Throws<NullReferenceException>(() => ds.StartBRARETRAPaymentAttempt(NewJob(amount: 10)));
            int noState = NewJob(set: j => j.StateID = null);
            Assert.Equal("Invalid Input Data, cannot retrieve GST for jobId " + noState, Assert.Throws<Exception>(() => EasyLinkBusiness.Utilities.GSTHelper.GSTByJobID(noState)).Message);
        }

        [Fact]
        public void BRARETRAPayment_StartThenSuccessfulReceipt()
        {
            int jobID = NewSubscriberJob(50, clientCompanyID: NewReceiptClient());
            var ds = new JobDS(UserID);
            var post = ds.StartBRARETRAPaymentAttempt(jobID);
            Assert.Equal("55.00", post["price"]);
            Assert.Equal(jobID.ToString(), post["incidentid"]);
            var receipt = ds.ProcessSuccessfulBRARETRAPaymentAttempt(jobID, "RC" + jobID, EasyLinkExternalInterfaces.BRARETRA.BRARETRAPaymentGateway.SuccessCode.Approved);
            Assert.Equal(55m, receipt.TotalCost);
            Assert.Equal(5m, receipt.GSTAmount);
            Assert.Equal("QC Insurance", receipt.CompanyName);
            Assert.Equal("RC" + jobID, receipt.ReceiptNo);
            Assert.Contains(LoadJob(jobID).EHAJobViewNote, n => n.Notes.StartsWith("Payment processed successfully for") && n.Notes.EndsWith("through BRARETRA Payment Gateway"));

            // a client without a physical address: no receipt, the payment and the problem are noted
            int noOffice = NewSubscriberJob(50);
            ds.StartBRARETRAPaymentAttempt(noOffice);
            Assert.Null(ds.ProcessSuccessfulBRARETRAPaymentAttempt(noOffice, "RC" + noOffice, EasyLinkExternalInterfaces.BRARETRA.BRARETRAPaymentGateway.SuccessCode.Approved));
            var notes = LoadJob(noOffice).EHAJobViewNote.Select(n => n.Notes).ToList();
            Assert.Contains(notes, n => n.StartsWith("Payment processed successfully for"));
            Assert.Contains(notes, n => n.StartsWith("There was a problem with the client company configuration"));
        }

        [Fact]
        public void BRARETRAPayment_FailureOverriddenByTheManagerOnCall()
        {
            int jobID = NewSubscriberJob(50, clientCompanyID: NewReceiptClient());
            var ds = new JobDS(UserID);
            ds.StartBRARETRAPaymentAttempt(jobID);
            EmergencyJobTests.Sql("UPDATE users SET managementoncall = CASE WHEN id = @p0 THEN 1 ELSE 0 END WHERE managementoncall = 1 OR id = @p0", UserID);
            var r = ds.OverrideBRARETRADigitalOrderFailure(jobID, "RX" + jobID, 2, "caller insists");
            Assert.Equal("Quinn Cole", r.ManagerOnCall);
            Assert.Contains(LoadJob(jobID).EHAJobViewNote, n => n.Notes == "Payment not successful. Failure Overridden. Manager Authorising: Quinn Cole Authorising Comment: caller insists");
            var card = new MenuEHAPaymentType { Name = "Card", Status = true, ListOrder = 1, UsesPaymentGateway = true };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().MenuEHAPaymentType.Add(card);
                uow.SaveAllChanges();
            }
            Assert.True(JobImmutables.PaymentType.GetUsesPaymentGateway(card.ID));
        }

        [Fact]
        public void eGateMerchantPayment_RecordsTheReceiptOnce()
        {
            int jobID = NewSubscriberJob(80, clientCompanyID: NewReceiptClient());
            var ds = new JobDS(UserID);
            Assert.Equal(88m, ds.geteGateMerchantData(jobID).amount);
            string receiptNo = "EG" + jobID;
            var receipt = ds.processeGateMerchantPayment(jobID, receiptNo);
            Assert.Equal(jobID, receipt.BillingJobID);
            Assert.Equal("QC Services", receipt.CompanyName);
            Assert.Equal(88m, ds.ProcessSuccessfuleGatePaymentAttempt(jobID, receiptNo, EasyLinkGlobals.Enums.DigitalReceiptCompletionState.Initiated).TotalCost);
            Assert.Equal("This receipt number has already been entered.", Assert.Throws<Exception>(() => ds.processeGateMerchantPayment(jobID, receiptNo)).Message);
        }
    }
}
