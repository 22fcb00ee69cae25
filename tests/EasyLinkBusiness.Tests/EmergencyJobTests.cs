using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Data.SqlClient;
using EasyLinkBusiness.AdminData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DomainObjectServices.Job;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.EntityServices.Location;
using EasyLinkBusiness.JobBusiness;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.JobData;
using EasyLinkGlobals;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    // Emergency jobs from creation to dispatch (JOB-1 to JOB-9); every test makes its own client, state, suburb, job type, users
    public class EmergencyJobTests
    {
        internal static object Sql(string text, params object[] args)
        {
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (var cmd = new SqlCommand(text, cn))
                {
                    for (int i = 0; i < args.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                    return cmd.ExecuteScalar();
                }
            }
        }

        internal static long Count(string fromWhere, int id) => Convert.ToInt64(Sql("SELECT count(*) FROM " + fromWhere, id));

        internal static int Id(string text, params object[] args) => Convert.ToInt32(Sql(text + " RETURNING id", args));

        /// <summary>A client with a nominated contact and in-hours times, a state of the reference country with a timezone, a suburb, a job type and a user</summary>
        internal sealed class World
        {
            public readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            public int CountryID, StateID, SuburbID, CompanyID, ClientID, ContactID, GroupID, JobTypeID, UserID, VendorID, TechID;

            public World(bool nominatedContact = true)
            {
                CountryID = 1;
                StateID = Id("INSERT INTO menucountrystate (name, countryid, rowguid, timezoneinfoid) VALUES (@p0, @p1, newid(), 'Australia/Sydney')", "ST" + Tag, CountryID);
                SuburbID = Id("INSERT INTO menucountrystatecitysuburb (stateid, name, postcode, rowguid) VALUES (@p0, @p1, '2000', newid())", StateID, "Suburb " + Tag);
                CompanyID = Id("INSERT INTO company (name, status, rowguid, countryid, addresscountryid, lanteviabrandingcompany, estimatemarkupdefault) VALUES (@p0, true, newid(), @p1, @p1, false, 12.5)", "Company " + Tag, CountryID);
                ClientID = Id("INSERT INTO clientcompany (name, groupcompany, status, rowguid, sendauthorisationcontract, allowassessmentdownload, removeadjusterreference) VALUES (@p0, false, true, newid(), false, false, false)", "Client " + Tag);
                Sql("INSERT INTO clientcompanyinternalcompany (clientcompanyid, companyid, inhoursstarttime, inhoursfinishtime, insertedbyid, inserteddate) VALUES (@p0, @p1, @p2, @p3, 1, getdate())",
                    ClientID, CompanyID, TimeSpan.FromHours(8).Ticks, TimeSpan.FromHours(17).Ticks);
                int officeID = Id("INSERT INTO clientoffice (clientcompanyid, title, status, rowguid) VALUES (@p0, 'Head office', true, newid())", ClientID);
                ContactID = Id("INSERT INTO clientcontact (clientofficeid, firstname, lastname, nominatedjalvirencontact, status, internaladjuster, keycontact, rowguid) VALUES (@p0, 'Nora', @p1, @p2, true, false, true, newid())",
                    officeID, "Contact " + Tag, nominatedContact);
                GroupID = Id("INSERT INTO menujobtypegroup (code, externalname, status, insertedbyid, inserteddate, listorder) VALUES (@p0, @p0, true, 1, getdate(), 1)", "PL" + Tag);
                JobTypeID = Id("INSERT INTO menuehajobtype (code, description, jobtypegroupid, status, listorder, companyid) VALUES (@p0, 'Burst pipe', @p1, 1, 1, @p2)", "BP" + Tag, GroupID, CompanyID);
                VendorID = Id("INSERT INTO vendorcompany (name, commercialterms, lanteviasuper, lanteviaworkcover, hidevendor, agreereleaseinformation, iskudosmember, status, rowguid) VALUES (@p0, false, false, false, false, false, false, 1, newid())", "Vendor " + Tag);
                TechID = Id("INSERT INTO users (userid, firstname, lastname, status, imageclearedforrelease, vendorid) VALUES (@p0, 'Terry', 'Tech', true, false, @p1)", "terry" + Tag, VendorID);
                UserID = Id("INSERT INTO users (userid, firstname, lastname, status, imageclearedforrelease) VALUES (@p0, 'Olive', 'Operator', true, false)", "olive" + Tag);
            }

            public NewJobData NewJob(string street = "12 Pitt Street", int workType = 1)
            {
                return new NewJobData
                {
                    ClientID = ClientID, CompanyID = CompanyID, JobTypeID = JobTypeID, JobType = "BP" + Tag, WorkTypeID = workType,
                    CallerFirstName = "Carl", CallerLastName = "Caller", FullCallerName = "Carl Caller", CallerPhone = "0299990000",
                    CallerMobile = "0400000001", CallerEmail = "carl@example.com", MemberNo = "M" + Tag,
                    Address = street, StreetNo = street.Split(' ')[0], StreetName = "Pitt", SuburbID = SuburbID, Suburb = "Suburb " + Tag,
                    Postcode = "2000", StateID = StateID, StateName = "ST" + Tag, CountryID = CountryID,
                    FullSiteAddress = street + " Suburb " + Tag, Description = "Water through the ceiling", ETA = 90,
                    UserID = UserID, UserName = "olive" + Tag, GSTRate = 0.1m,
                };
            }

            public JobDetails Create(string street = "12 Pitt Street", int workType = 1)
            {
                string err = "";
                JobDetails job = JobDetails.FactoryCreateJob(NewJob(street, workType), ref err, Enums.JobCreationSource.EasyBuild);
                return job;
            }

            /// <summary>A new job dispatched to the vendor</summary>
            public int Dispatched()
            {
                int id = Create().JobID;
                Sql("UPDATE ehajobview SET vendorid = @p0 WHERE id = @p1", VendorID, id);
                return id;
            }
        }

        // JOB-1
        [Fact]
        public void FactoryCreateJob_CreatesTheEasyBuildJobTheJobViewItsStatusAndNote()
        {
            var w = new World();
            JobDetails first = w.Create("12 Pitt Street");
            JobDetails second = w.Create("14 Pitt Street");

            Assert.True(second.JobID > first.JobID);
            Assert.Equal("12 Pitt Street", first.Address);
            Assert.Equal("Client " + w.Tag, first.ClientCompany);
            Assert.Equal("Dispatched", first.Status);
            Assert.Equal(DateTime.Now.ToString("yyMMdd"), first.JobNo.Substring(0, 6));
            Assert.NotEqual(first.JobNo, second.JobNo);
            Assert.Equal(1L, Count("ehajobviewstatus WHERE jobid = @p0 AND statusid = 1", first.JobID));
            Assert.Contains("Water through the ceiling", (string)Sql("SELECT notes FROM ehajobviewnote WHERE jobviewid = @p0 AND notetypeid = 13", first.JobID));
            Assert.Equal(first.EasyBuildNo, Sql("SELECT projectid FROM jobdetails WHERE id = @p0", JobDetails.GetEasyBuildJobID(first.JobID)).ToString());
        }

        // JOB-1: a copy takes the parent's site and caller and gets a number of its own; without a nominated client contact nothing is created
        [Fact]
        public void CopyJob_MakesANewJobFromTheParent()
        {
            var w = new World();
            JobDetails parent = w.Create();
            string err = "";
            JobDetails copy = parent.CopyJob(new NewJobData { Description = "Second trade" }, Enums.JobCreationSource.EasyBuild, ref err);

            Assert.NotEqual(parent.JobID, copy.JobID);
            Assert.NotEqual(parent.JobNo, copy.JobNo);
            Assert.Equal(parent.Address, copy.Address);
            Assert.Equal(parent.CallerName, copy.CallerName);
            Assert.Equal(parent.ClientCompanyID, copy.ClientCompanyID);
            Assert.Equal(0.1m, copy.GSTRate);
        }

        [Fact]
        public void FactoryCreateJob_RefusesAClientWithoutANominatedContact()
        {
            var w = new World(nominatedContact: false);
            long before = Count("ehajobview WHERE clientcompanyid = @p0", w.ClientID);
            var ex = Assert.Throws<Exception>(() => w.Create());
            Assert.Contains("nominated", ex.Message);
            Assert.Equal(before, Count("ehajobview WHERE clientcompanyid = @p0", w.ClientID));
        }

        internal static DataTable Query(string sql)
        {
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (var da = new SqlDataAdapter(sql, cn))
            {
                var dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        // JOB-2
        [Fact]
        public void LoadEditSave_ChangesTheSiteAndCallerButKeepsTheJobTypeUnlessAsked()
        {
            var w = new World();
            JobDetails job = w.Create();
            var edit = new JobDetails(job.JobID);
            Assert.Equal("", edit.Load());
            edit.Address = "99 Edited Road";
            edit.CallerPhone = "";
            edit.JobType = "Other";
            Assert.Equal("", edit.Save(false));

            var again = new JobDetails(job.JobID);
            again.Load();
            Assert.Equal("99 Edited Road", again.Address);
            Assert.Equal("", again.CallerPhone);
            Assert.Equal("BP" + w.Tag, again.JobType);
            Assert.Equal(job.JobNo, JobDetails.GetJobNumber(job.JobID));
            Assert.Equal(w.CompanyID, JobDetails.GetJobCompanyID(job.JobID));
            Assert.StartsWith("Error loading job details", new JobDetails(0).Load());
        }

        [Theory]
        [InlineData("Pitt", 2)]
        [InlineData("Pitt Lane", 1)]
        [InlineData("Nowhere", 0)]
        public void JobGrid_FindsTheClientsJobsByKeyword(string keyword, int found)
        {
            var w = new World();
            w.Create("12 Pitt Street");
            w.Create("14 Pitt Lane");
            string sql = JobList.GetJobGridSelect(0, keyword + " " + w.Tag, w.UserID, Enums.JobListModes.AllJobsDetailMode, w.ClientID);
            DataTable rows = Query(sql);

            Assert.Equal(found, rows.Rows.Count);
            foreach (DataRow r in rows.Rows)
                Assert.Equal("Client " + w.Tag, r["ClientName"]);
        }

        [Fact]
        public void JobGrid_ListsReceivedJobsOfAClientAndTheStatusList()
        {
            var w = new World();
            JobDetails job = w.Create();
            DataTable rows = Query(JobList.GetJobGridSelect((int)Enums.JobListStatuses.Received, null, w.UserID, 0, w.ClientID));

            Assert.Equal(job.JobNo, Assert.Single(rows.Rows.Cast<DataRow>())["Job_No"]);
            Assert.Contains(JobList.GetJobListStatus(true, true), i => i.Text == "Dispatched");

            JobDetails old = new World().Create();
            Sql("UPDATE ehajobview SET jobtypeid = NULL, status = 1, jrcvd_datetime = @p0 WHERE id = @p1", DateTime.Now.AddHours(-25), old.JobID);
            DataTable held = Query(JobList.GetJobGridSelect((int)Enums.JobListStatuses.Held, w.Tag, w.UserID, Enums.JobListModes.AllJobsDetailMode, null));
            Assert.DoesNotContain(held.Rows.Cast<DataRow>(), r => (string)r["Job_No"] == old.JobNo);
        }

        internal static object Col(string column, int jobID) => Sql("SELECT " + column + " FROM ehajobview WHERE id = @p0", jobID);

        internal static string Note(int jobID, int noteType) => (string)Sql("SELECT notes FROM ehajobviewnote WHERE jobviewid = @p0 AND notetypeid = @p1", jobID, noteType);

        [Fact]
        public void JobLookups_GiveTheJobsClientStatusAndCaller()
        {
            var w = new World();
            JobDetails job = w.Create();
            var ds = new JobDS(w.UserID);
            var source = Enums.JobCreationSource.Import;

            Assert.Equal(w.ClientID, JobDetails.GetJobClientCompany(job.JobNo, ref source));
            Assert.Equal(Enums.JobCreationSource.EasyBuild, source);
            Assert.Equal(w.ClientID, ds.GetJobClientCompanyID(job.JobID));
            Assert.Equal(w.ClientID, ApplicationServices.ClientCompanyAS.GetClientFromJob(job.JobID));
            Assert.Equal("1", JobDetails.GetJobStatus(job.JobID));
            Assert.Equal("carl@example.com", ds.GetJobCallerEmail(job.JobID));
            Assert.False(JobDetails.CheckAddReallocateCompletionCode(job.JobID));
        }

        // JOB-4
        [Fact]
        public void Accept_StampsAcceptanceAndEnRouteOnceAndNotesWhoAccepted()
        {
            var w = new World();
            int jobID = w.Dispatched();
            var ds = new JobDS(w.TechID);

            Assert.True(ds.UpdateJobAcceptanceOrDecline(jobID, true));
            Assert.False(ds.UpdateJobAcceptanceOrDecline(jobID, false));
            Assert.IsType<DateTime>(Col("ja_datetime", jobID));
            Assert.IsType<DateTime>(Col("er_datetime", jobID));
            Assert.Equal(w.TechID, Col("userid", jobID));
            Assert.Equal("Terry Tech of Vendor " + w.Tag + " accepted the job.", Note(jobID, 6));
        }

        [Fact]
        public void Decline_ReleasesTheVendor()
        {
            var w = new World();
            int jobID = w.Dispatched();
            Assert.True(new JobDS(w.TechID).UpdateJobAcceptanceOrDecline(jobID, false));

            Assert.IsType<DateTime>(Col("jr_datetime", jobID));
            Assert.IsType<DBNull>(Col("vendorid", jobID));
            Assert.IsType<DBNull>(Col("ja_datetime", jobID));
        }

        [Fact]
        public void Arrival_IsStampedOnce()
        {
            var w = new World();
            int jobID = w.Dispatched();
            var ds = new JobDS(w.TechID);

            Assert.True(ds.UpdateJobArrival(jobID, w.TechID));
            Assert.False(ds.UpdateJobArrival(jobID, w.TechID));
            Assert.IsType<DateTime>(Col("ar_datetime", jobID));
            Assert.Throws<NullReferenceException>(() => ds.UpdateJobArrival(-jobID, null));
            Assert.Throws<NullReferenceException>(() => ds.UpdateJobAcceptanceOrDecline(-jobID, true));
        }

        [Fact]
        public void EnRoute_StampsSentAndEnRouteTimes_AndOldSettersStampDispatchAndEta()
        {
            var w = new World();
            int jobID = w.Dispatched();

            Assert.Equal("", new JobDS(w.TechID).SetJobEnroute(jobID, w.TechID));
            Assert.IsType<DateTime>(Col("es_datetime", jobID));
            Assert.IsType<DateTime>(Col("er_datetime", jobID));
            Assert.NotNull(JobDetails.GetEnRouteSentTime(jobID));

            Assert.Equal("", JobDetails.UpdateDispatchTime(jobID));
            Assert.Equal("", JobDetails.UpdateETA(jobID, 45));
            Assert.IsType<DateTime>(Col("dp_datetime", jobID));
            Assert.Equal(45, Col("eta", jobID));

            using (var uow = new UnitOfWorkMC())
            {
                var jobES = new JobES(uow);
                jobES.SetJobStatus(jobID, Enums.JobStatus.OnSite, w.UserID);
                uow.SaveAllChanges();
                Assert.Throws<EasyLinkException>(() => jobES.SetJobStatus(jobID, Enums.JobStatus.Complete, w.UserID));
            }
            Assert.Equal(7, Col("status", jobID));
            Assert.True(JobBusiness.EmergencyJob.GetJobStatusEventList(jobID).ContainsKey(Enums.JobStatus.OnSite));
        }

        // JOB-5
        [Fact]
        public void Notes_NewAndOldEntryPointsWriteNotesTheNoteGridShowsByVisibility()
        {
            var w = new World();
            int jobID = w.Create().JobID;
            using (var uow = new UnitOfWorkMC())
            {
                EHAJobView job = new JobRepository(uow).getEntityByID(jobID);
                new JobNoteES(uow).CreateNewNote(job, new string('x', 1200), "olive", Enums.JobNoteTypes.Job);
                uow.SaveAllChanges();
            }
            new JobDS(w.UserID).CreateJobNote(jobID, "Price agreed", Enums.JobNoteTypes.JOB_AMOUNT);
            Assert.Equal("", new JobNotes(jobID, "Customer rang back", "olive", Enums.JobNoteTypes.Audit).SaveNotes());

            DataTable all = JobNotes.GetNoteGridSource(jobID, true, true, false, true, true, null);
            DataTable outside = JobNotes.GetNoteGridSource(jobID, false, false, false, true, true, null);
            DataTable jobNotes = JobNotes.GetNoteGridSource(jobID, true, true, false, false, false, null);

            Assert.Equal(4, all.Rows.Count);
            Assert.Equal(1000, all.Select("NoteTypeID = 1")[0]["Notes"].ToString().Length);
            Assert.Equal("olive" + w.Tag, all.Select("NoteTypeID = 7")[0]["AddedBy"]);
            Assert.Equal(new[] { 1, 13 }, outside.Rows.Cast<DataRow>().Select(r => (int)r["NoteTypeID"]).OrderBy(i => i));
            Assert.Equal(1, (int)Assert.Single(jobNotes.Rows.Cast<DataRow>())["NoteTypeID"]);
        }

        [Fact]
        public void OldNotes_UpdateSwitchVisibilityAndDeleteByType()
        {
            var w = new World();
            int jobID = w.Create().JobID;
            new JobNotes(jobID, "First", "olive", Enums.JobNoteTypes.Job).SaveNotes();
            int noteID = Convert.ToInt32(Sql("SELECT id FROM ehajobviewnote WHERE jobviewid = @p0 AND notetypeid = 1", jobID));

            new JobNotes(noteID, "Audited", Enums.JobNoteTypes.Audit).UpdateNotes();
            bool isInternal = false;
            Assert.Equal("Audited", JobNotes.GetNote(noteID, ref isInternal));
            Assert.True(isInternal);
            Assert.Equal("", JobNotes.SetNoteExternal(noteID));
            JobNotes.GetNote(noteID, ref isInternal);
            Assert.False(isInternal);

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                JobNotes.DeleteNotes(jobID, (int)Enums.JobNoteTypes.Audit, cn, null);
            }
            Assert.Equal(13, Convert.ToInt32(Sql("SELECT notetypeid FROM ehajobviewnote WHERE jobviewid = @p0", jobID)));
        }

        [Fact]
        public void OldNotes_AddEasyBuildJobStatusAndSubStatus()
        {
            var w = new World();
            int ebID = JobDetails.GetEasyBuildJobID(w.Create().JobID);
            Assert.Equal("", JobNotes.AddEasyBuildJobStatus(ebID, 9, w.UserID));
            Assert.Equal("", JobNotes.AddEasyBuildJobSubStatus(ebID, 4, w.UserID));
            Assert.Equal(9, Sql("SELECT statusid FROM jobdetails WHERE id = @p0", ebID));
            Assert.Equal(4, Sql("SELECT substatusid FROM jobdetails WHERE id = @p0", ebID));
        }

        [Fact]
        public void OldDocs_SaveListOpenMarkUploadedAndDelete()
        {
            var w = new World();
            int jobID = w.Create().JobID;
            byte[] pdf = { 37, 80, 68, 70, 45 };
            var docs = new JobDocs(jobID, w.UserID, 1);
            int first = docs.SaveDoc("report.v2.pdf", pdf.Length, new MemoryStream(pdf));
            int second = docs.SaveDoc("photo.jpg", 3, new MemoryStream(new byte[] { 1, 2, 3 }));

            Assert.Equal(2, JobDocs.GetDocGridDT(jobID).Rows.Count);
            JobDocs.FileDetails file = JobDocs.OpenFile(first);
            Assert.Equal("reportv2", file.FileName);
            Assert.Equal(".pdf", file.FileType);
            Assert.Equal(pdf, file.FileAtt);

            JobDocs.UpdateExternalUpload(new List<int> { second }, w.UserID);
            var image = new EHAJobViewImage { JobViewID = jobID, TypeID = 1, FilePath = "Image.jpg", JobImage = pdf };
            using (var uow = new UnitOfWorkMC())    // documents live in the documents database
            {
                Assert.Equal(w.UserID, uow.context<EasyBuildDocumentEntities>().DALDEFENJobViewDocs.Single(d => d.ID == second).ExternalUploadByID);
                uow.context<EasyBuildDocumentEntities>().DALDEFENJobViewImages.Add(image);
                uow.SaveAllChanges();
            }

            Assert.Equal("", new JobDocs(first, "olive", jobID).DeleteDoc());
            Assert.Single(JobDocs.GetDocGridDT(jobID).Rows);
            Assert.Equal("olive deleted attachment reportv2", Note(jobID, 4));
            Assert.NotEmpty(JobDocs.OpenFile(-1).ErrorDesc);
            Assert.Equal("Job Audit note failed. Couldn't find job ID.", new JobDocs(-1, "olive", jobID).DeleteDoc());

            var old = new JobImage(image.ID);
            Assert.Equal("", old.Load());
            Assert.Equal("Image.jpg", old.FileName);
            Assert.Equal(pdf, old.JobImagePhoto);
        }

        [Fact]
        public void Evidence_AttachmentImageAndSignatureThroughJobDS()
        {
            var w = new World();
            int jobID = w.Create().JobID;
            var ds = new JobDS(w.UserID);

            EHAJobViewDoc doc = ds.AddJobAttachment(jobID, (Enums.JobAttachmentTypes)1, "quote.pdf", new byte[] { 1, 2, 3, 4 });
            EHAJobViewSignature sig = ds.AddSignatureToEHAJobViewSignature(jobID, 1, new byte[] { 9, 9 });
            var png = new System.Drawing.Bitmap(40, 30);
            var ms = new MemoryStream();
            png.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            EHAJobViewImage image = ds.InsertJobImage(jobID, "Leak under sink", ms.ToArray());

            Assert.True(doc.ID > 0 && sig.ID > 0 && image.ID > 0);
            Assert.Equal(4, doc.FileLength);
            Assert.NotNull(image.Thumbnail);
            Assert.Null(ds.InsertJobImage(jobID, "nothing", null));
            var gif = new MemoryStream();
            new System.Drawing.Bitmap(40, 30, System.Drawing.Imaging.PixelFormat.Format8bppIndexed).Save(gif, System.Drawing.Imaging.ImageFormat.Gif);
            Assert.NotNull(ds.InsertJobImage(jobID, "Palette", gif.ToArray()).Thumbnail);
        }

        // JOB-6
        [Fact]
        public void Reallocate_CopiesACompletedJobToAnotherTradeAndRelatesThem()
        {
            var w = new World();
            JobDetails seed = w.Create();
            Sql("UPDATE ehajobview SET status = 2 WHERE id = @p0", seed.JobID);
            int newJobID = new JobDS(w.UserID).ReallocateJob(seed.JobID, w.JobTypeID, "Electrical", "Needs an electrician");

            Assert.NotEqual(seed.JobID, newJobID);
            Assert.Equal(seed.JobNo + "R", JobDetails.GetJobNumber(newJobID));
            Assert.Equal("REALLOC", Col("jc_code", seed.JobID));
            Assert.IsType<DateTime>(Col("dp_datetime", newJobID));
            DataTable realloc = null;
            Assert.True(RelatedJobsList.GetJobReallocationDT(seed.JobID, ref realloc));
            Assert.Equal(newJobID, Assert.Single(realloc.Rows.Cast<DataRow>())["ID"]);
            Assert.Equal(newJobID, new JobDS(w.UserID).ReallocateJob(newJobID, w.JobTypeID, "Electrical"));
        }

        [Fact]
        public void RelateJobs_ParentAndSiblingsDecideWhetherTheParentCanComplete()
        {
            var w = new World();
            int parent = w.Create().JobID, first = w.Create().JobID, second = w.Create().JobID;
            JobDetails.RelateJobs(parent, first, Enums.JobRelationshipTypes.ChildToParent, w.UserID);
            JobDetails.RelateJobs(parent, second, Enums.JobRelationshipTypes.ChildToParent, w.UserID);

            var child = new RelatedJobs(first, Enums.JobRelationshipTypes.ChildToParent);
            Assert.True(child.DoIHaveAParent());
            Assert.Equal(parent, child.ParentJobID);
            Assert.Equal(2, child.SiblingJobs.Count);
            Assert.True(child.CanParentComplete());
            Sql("UPDATE ehajobview SET status = 14 WHERE id = @p0", second);
            child.Load();
            Assert.False(child.CanParentComplete());
            Assert.False(new RelatedJobs(parent, Enums.JobRelationshipTypes.ChildToParent).DoIHaveAParent());
        }

        // JOB-7
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NewJob_IsPricedByTheClientsTierForTheDay(bool publicHoliday)
        {
            var w = new World();
            Sql("UPDATE clientcompanyinternalcompany SET inhoursstarttime = 0, inhoursfinishtime = @p0 WHERE clientcompanyid = @p1", TimeSpan.FromHours(24).Ticks, w.ClientID);
            Sql("INSERT INTO clientcompanyprice (clientcompanyid, jobtypegroupid, inhoursprice, outhoursprice, publicholidayprice) VALUES (@p0, @p1, 120, 150, 200)", w.ClientID, w.GroupID);
            DateTime today = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById("Australia/Sydney"));
            if (publicHoliday)
                Sql("INSERT INTO publicholiday (holidaydate, stateid, insertedby, inserteddate, name, rowguid) VALUES (@p0, @p1, 1, getdate(), 'Test day', newid())", today.Date, w.StateID);
            bool weekend = today.DayOfWeek == DayOfWeek.Saturday || today.DayOfWeek == DayOfWeek.Sunday;

            JobDetails job = w.Create();

            Assert.Equal(publicHoliday || weekend ? 200d : 120d, job.JobAmount);
            Assert.Equal(12.5m, Sql("SELECT expectedmarkup FROM jobdetails WHERE id = @p0", JobDetails.GetEasyBuildJobID(job.JobID)));
        }

        [Fact]
        public void CalloutProduct_IsCodedByClientGroupAndTierAndAddedOnce()
        {
            var w = new World();
            int jobID = w.Create().JobID;
            var ds = new JobDS(w.UserID);

            EHAJobIncidentProduct callout = ds.SetCalloutIncidentProduct(jobID, 135m);
            Assert.Matches("^EHA" + w.ClientID.ToString("D4") + "J" + w.GroupID.ToString("D4") + "[DNP]$", callout.ProductCode);
            Assert.Equal(135m, callout.Price);
            Assert.True(callout.IsCalloutProduct);
            Assert.Throws<EasyLinkException>(() => ds.SetCalloutIncidentProduct(jobID, 135m));
            Assert.Equal(40m, ds.SetCostsOnCalloutIncidentProduct(jobID, 40m).Cost);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TriageProduct_ComesFromTheClientsTriageFeeConfigForTheSubscription(bool configured)
        {
            var w = new World();
            int jobID = w.Create().JobID;
            int triageProductID = Id("INSERT INTO menuehaclientproduct (clientcompanyid, productcode, description, salesprice, contractorcost, status, insertedbyid, inserteddate, zeropricejob, clientproducttypeid) VALUES (@p0, 'TRIAGE', 'Triage fee', 55, 0, true, 1, getdate(), false, 1)", w.ClientID);
            int subscribedProductID = triageProductID + 100000;
            int subscriptionProductID;
            using (var cn = new SqlConnection(DatabaseCore.CRMConnectionString))
            {
                cn.Open();
                var cmd = new SqlCommand("INSERT INTO menuclientsubscriptionproduct (clientproductid, clientcompanyid, name, listorder, status, emailcompletiontopropertymanager, maximumallowedproperties, insertedbyid, inserteddate) VALUES (@p0, @p1, 'Home plan', 1, true, false, 1, 1, getdate()) RETURNING id", cn);
                cmd.Parameters.AddWithValue("@p0", subscribedProductID);
                cmd.Parameters.AddWithValue("@p1", w.ClientID);
                subscriptionProductID = Convert.ToInt32(cmd.ExecuteScalar());
            }
            if (configured)
                for (int tier = 1; tier <= 3; tier++)
                    Sql("INSERT INTO menudaldefenproducttriagefeeconfig (clientcompanyid, subscriptionclientproductid, clientproductid, pricetypeid, status, insertedbyid, inserteddate) VALUES (@p0, @p1, @p2, @p3, true, 1, getdate())", w.ClientID, subscribedProductID, triageProductID, tier);

            EHAJobIncidentProduct triage = new JobDS(w.UserID).SetTriageIncidentProduct(jobID, subscriptionProductID);

            if (configured)
                Assert.Equal(triageProductID, triage.ClientProductID);
            else
                Assert.Null(triage);
        }

        [Fact]
        public void JobPricing_UpdatesTheAmountAndMaterialsAndAuditsIt()
        {
            var w = new World();
            int jobID = w.Create().JobID;
            Assert.Equal("", new JobPricing(jobID, 250.456, 80, "olive", 0).UpdateJobAmount());
            Assert.Equal("No username supplied.", new JobPricing(jobID, 260, "", 250.46).UpdateJobAmount());

            var pricing = new JobPricing(jobID);
            pricing.Load();
            Assert.Equal(260m, pricing.JobAmount);
            Assert.Equal(80m, pricing.MaterialSpend);
            Assert.Equal(0.1m, pricing.GSTRate);
            Assert.Equal(1, pricing.JobStatus);
            Assert.StartsWith("olive updated job amount from ", Note(jobID, 3));
        }

        // JOB-3
        internal static int Workflow(World w, ScriptWorkflow.JobEvents jobEvent, int? jobTypeID, string title) =>
            Id("INSERT INTO ehascriptworkflow (jobtypeid, jobevent, startnodeid, title, status, insertedbyid, inserteddate, clientcompanyid, requiresjob, canceljoboncancelscript) VALUES (@p0, @p1, 7, @p2, true, 1, getdate(), @p3, true, false)",
                jobTypeID, (int)jobEvent, title, w.ClientID);

        [Theory]
        [InlineData(ScriptWorkflow.JobEvents.Create, true, "Burst pipe script")]
        [InlineData(ScriptWorkflow.JobEvents.Triage, true, "General triage")]
        [InlineData(ScriptWorkflow.JobEvents.Dispatch, false, "")]
        public void IsScriptedJob_PicksTheWorkflowOfTheJobsTypeBeforeTheGeneralOne(ScriptWorkflow.JobEvents jobEvent, bool scripted, string title)
        {
            var w = new World();
            Workflow(w, ScriptWorkflow.JobEvents.Create, null, "General create");
            Workflow(w, ScriptWorkflow.JobEvents.Create, w.JobTypeID, "Burst pipe script");
            Workflow(w, ScriptWorkflow.JobEvents.Triage, null, "General triage");
            JobDetails job = w.Create();

            var wf = new ScriptWorkflow.Workflow();
            Assert.Equal(scripted, ScriptWorkflow.IsScriptedJob(job.JobID, jobEvent, ref wf));
            Assert.Equal(title, wf.Title ?? "");
            if (scripted)
            {
                Assert.Equal(job.JobNo, wf.JobNo);
                Assert.Equal("Carl Caller 0299990000", wf.MemberContact);
                Assert.Equal(ScriptWorkflow.ScriptMode.JobBased, wf.Mode);
            }
            Assert.Equal(jobEvent != ScriptWorkflow.JobEvents.Dispatch, ScriptWorkflow.IsClientScriptEvent(null, jobEvent, w.ClientID, ref wf));
        }

        [Fact]
        public void ScriptCompletion_SetsTheJobTypeItsPriceAndCallout()
        {
            var w = new World();
            int electrical = Id("INSERT INTO menuehajobtype (code, description, jobtypegroupid, status, listorder, companyid) VALUES (@p0, 'Electrical', @p1, 1, 2, @p2)", "EL" + w.Tag, w.GroupID, w.CompanyID);
            Sql("INSERT INTO clientcompanyprice (clientcompanyid, jobtypegroupid, inhoursprice, outhoursprice, publicholidayprice) VALUES (@p0, @p1, 130, 130, 130)", w.ClientID, w.GroupID);
            int jobID = w.Create().JobID;
            Sql("UPDATE ehajobview SET jobamount = 0 WHERE id = @p0", jobID);
            var args = new ScriptWorkflow.UserScriptCompletedEventArgs(jobID, ScriptWorkflow.CompleteActionTypes.JobType, electrical.ToString(), ScriptWorkflow.JobEvents.Triage, null, w.ClientID);
            int eta = 0;

            new ScriptCompletion(args, w.UserID, "olive").UpdateJobType(ref eta, w.CompanyID);

            var job = new JobDetails(jobID);
            job.Load();
            Assert.Equal(electrical, job.JobTypeID);
            Assert.Equal("EL" + w.Tag, job.JobType);
            Assert.Equal(130d, job.JobAmount);
            Assert.Equal(130m, Sql("SELECT price FROM ehajobincidentproduct WHERE jobid = @p0 AND iscalloutproduct", jobID));
            Assert.Equal("olive changed job type from unknown to EL" + w.Tag + " via Triage script", Note(jobID, 21));

            var wrong = new ScriptWorkflow.UserScriptCompletedEventArgs(jobID, ScriptWorkflow.CompleteActionTypes.JobType, "EL", ScriptWorkflow.JobEvents.Triage, null, w.ClientID);
            Assert.Equal("Incorrect data type to set Job Type.", Assert.Throws<EasyLinkException>(() => new ScriptCompletion(wrong, w.UserID, "olive").UpdateJobTypeOnly(ref eta, w.CompanyID)).Message);
        }

        [Fact]
        public void ScriptSteps_LoadTheWorkflowAndRecordQuestionsAnswersAndStepNotes()
        {
            var w = new World();
            int wfID = Workflow(w, ScriptWorkflow.JobEvents.Triage, null, "General triage");
            int jobID = w.Create().JobID;
            var args = new ScriptWorkflow.UserScriptCompletedEventArgs(jobID, ScriptWorkflow.CompleteActionTypes.WorkFlow, wfID.ToString(), ScriptWorkflow.JobEvents.Triage, null, w.ClientID);

            ScriptWorkflow.Workflow wf = new ScriptCompletion(args, w.UserID, "olive").GetWorkflow();
            Assert.Equal("General triage", wf.Title);
            Assert.Equal(7, wf.StartNode);
            Assert.Equal("Client " + w.Tag, wf.ClientCompany);
            Assert.Equal("Suburb " + w.Tag, wf.Suburb);

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                ScriptWorkflow.SaveQuestionAndAnswer(jobID, "Is water running?", "Yes", w.UserID, cn, null);
                ScriptWorkflow.SaveQuestionAndAnswer(jobID, "Mains off?", null, w.UserID, cn, null);
                Assert.Equal(2L, Count("ehajobviewquestionanswer WHERE jobviewid = @p0", jobID));
                ScriptWorkflow.DeleteQuestionAndAnswers(jobID, cn, null);
                ScriptWorkflow.SaveWorkflowStepNote(jobID, (int)ScriptWorkflow.JobEvents.Triage, new ScriptWorkflow.WorkflowStep { IsDecision = true }, "Ask about water", "", "Yes", "", "", "olive", cn, null);
            }
            Assert.Equal(0L, Count("ehajobviewquestionanswer WHERE jobviewid = @p0", jobID));
            Assert.Equal("Triage Script: Ask about water\r\nDecision: Yes", Note(jobID, 20));
        }

        // JOB-9
        internal static int ScheduledWorksJob(World emergency, World scheduled, out JobDetails original)
        {
            Sql("INSERT INTO ehaclientcompanyworktypemap (emergencyclientid, scheduledclientid, insertedbyid, inserteddate, companyid) VALUES (@p0, @p1, 1, getdate(), @p2)",
                emergency.ClientID, scheduled.ClientID, scheduled.CompanyID);
            original = emergency.Create();
            Sql("UPDATE ehajobview SET quote = true WHERE id = @p0", original.JobID);
            Sql("INSERT INTO ehajobquotedetail (jobviewid, details) VALUES (@p0, 'Replace hot water unit')", original.JobID);
            Assert.True(ScheduledJob.CreateScheduledWorksJob(original.JobID, original.JobNo, emergency.UserID, "olive", Enums.JobCreationSource.EasyBuild));
            return Convert.ToInt32(Sql("SELECT max(id) FROM ehajobview WHERE clientcompanyid = @p0", scheduled.ClientID));
        }

        [Fact]
        public void ScheduledWorks_AreCreatedForTheMappedClientWhenTheJobNeedsMoreWork()
        {
            var emergency = new World();
            var scheduled = new World();
            int jobID = ScheduledWorksJob(emergency, scheduled, out JobDetails original);

            var job = new JobDetails(jobID);
            job.Load();
            Assert.Equal(2, job.workTypeID);
            Assert.Equal(original.Address, job.Address);
            Assert.Equal(scheduled.CompanyID, JobDetails.GetJobCompanyID(jobID));
            Assert.Equal(15, Sql("SELECT statusid FROM ehajobviewstatus WHERE jobid = @p0", jobID));
            Assert.Equal(emergency.ClientID, Sql("SELECT referrerclientcompanyid FROM ehajobviewscheduled WHERE jobid = @p0", jobID));
            Assert.Equal("Job " + original.JobNo + " recommendations: Replace hot water unit", Note(jobID, 19));

            JobDetails plain = emergency.Create();
            Assert.True(ScheduledJob.CreateScheduledWorksJob(plain.JobID, plain.JobNo, emergency.UserID, "olive", Enums.JobCreationSource.EasyBuild));
            Assert.Equal(jobID, Convert.ToInt32(Sql("SELECT max(id) FROM ehajobview WHERE clientcompanyid = @p0", scheduled.ClientID)));
        }

        [Fact]
        public void ScheduleUoW_BooksAndReschedulesTheAppointment()
        {
            var emergency = new World();
            var scheduled = new World();
            int jobID = ScheduledWorksJob(emergency, scheduled, out _);
            int morning = Id("INSERT INTO ehatimeslot (starttime, endtime, status, insertedbyid, inserteddate) VALUES (@p0, @p1, true, 1, getdate())", TimeSpan.FromHours(8).Ticks, TimeSpan.FromHours(12).Ticks);
            int afternoon = Id("INSERT INTO ehatimeslot (starttime, endtime, status, insertedbyid, inserteddate) VALUES (@p0, @p1, true, 1, getdate())", TimeSpan.FromHours(12).Ticks, TimeSpan.FromHours(17).Ticks);
            DateTime day = new DateTime(2031, 3, 4);

            var book = new ScheduledJobScheduleUoW(jobID, emergency.UserID, "olive");
            book.AddAppointment(day, morning);
            book.AddPaymentType(2);
            book.AddStatus();
            book.AddEmail("See you Tuesday", "Booking", "carl@example.com", "ops@example.com", "");
            Assert.True(book.Save());

            var booked = new ScheduledJobDetails(jobID);
            booked.Load();
            Assert.Equal(day, booked.AppointmentDate);
            Assert.Equal(morning, booked.AppointmentDateID);
            Assert.Equal(2, booked.PaymentTypeID);
            Assert.Equal(6, Sql("SELECT statusid FROM jobdetails WHERE id = @p0", JobDetails.GetEasyBuildJobID(jobID)));
            Assert.StartsWith("From: ops@example.com", Note(jobID, 23));
            DataTable history = ScheduledJobDetails.GetScheduledJobStatusHistoryDT(jobID);
            Assert.Equal(new[] { 15, 17, 18, 19, 16, 2 }, history.Rows.Cast<DataRow>().Select(r => (int)r["ID"]));
            Assert.Equal(new[] { 15, 16 }, history.Rows.Cast<DataRow>().Where(r => !r.IsNull("StatusChange")).Select(r => (int)r["ID"]));
            Assert.Equal(16, Col("status", jobID));

            var move = new ScheduledJobScheduleUoW(jobID, emergency.UserID, "olive");
            move.AddAppointment(day.AddDays(1), afternoon);
            Assert.True(move.Save());
            Assert.Equal("olive changed Appointment from Tuesday 4 March 2031 8:00 AM - 12:00 PM to Wednesday 5 March 2031 12:00 PM - 5:00 PM.",
                Note(jobID, 21));

            DataTable week = JobList.GetWeeklyScheduledJobs(day, scheduled.ClientID, null);
            Assert.Equal(1, week.Select("ID = " + afternoon)[0]["Wednesday"]);
            Assert.Equal(0, week.Select("ID = " + morning)[0]["Tuesday"]);
            DataTable list = JobList.GetScheduledJobList(day.AddDays(1), scheduled.ClientID, null);
            Assert.Equal(jobID, Assert.Single(list.Rows.Cast<DataRow>())["ID"]);

            // JOB-8 trades feed
            Sql("UPDATE ehajobview SET vendorid = @p0, userid = @p1, jobtypeid = @p2 WHERE id = @p3", emergency.VendorID, emergency.TechID, scheduled.JobTypeID, jobID);
            JobInfieldDTO slot = Assert.Single(new MSDAJobDS(emergency.TechID, null).GetJobListTradesByUserID(day.AddDays(1)));
            Assert.Equal(TimeSpan.FromHours(12).Ticks, slot.StartTicks);
            Assert.Empty(new MSDAJobDS(emergency.TechID, null).GetJobListTradesByUserID(day));
            // the infield labour rate of manually scheduled work is the in-hours rate
            Sql("INSERT INTO clientcompanyhourlyrate (clientcompanyid, companyid, jobtypegroupid, inhourshourlyrate, outhourshourlyrate, publicholidayhourlyrate, insertedbyid, inserteddate) "
                + "VALUES (@p0, 1, @p1, 90, 120, 150, 1, getdate())", scheduled.ClientID, scheduled.GroupID);
            Assert.Equal(90m, new MSDAJobDS(emergency.TechID, null).GetJobDetailsTradesForInfield(jobID).LabourRate);
        }

        // JOB-8
        [Fact]
        public void InfieldFeed_ListsTheTechniciansOpenDispatchedJobsOnlyWithAppAccess()
        {
            var w = new World();
            int open = w.Dispatched(), arrived = w.Dispatched(), other = w.Dispatched();
            Sql("UPDATE ehajobview SET dp_datetime = getdate(), userid = @p0 WHERE id IN (@p1, @p2)", w.TechID, open, arrived);
            Sql("UPDATE ehajobview SET ar_datetime = getdate() WHERE id = @p0", arrived);
            var feed = new MSDAJobDS(w.TechID, null);

            Assert.Empty(feed.GetJobListByUserID());
            Sql("INSERT INTO ehauserpermission (userid, permissiondetailid) VALUES (@p0, @p1)", w.TechID, (int)Enums.UserPermissions.InfieldAppAccess);
            Assert.Equal(new[] { open }, feed.GetJobListByUserID().Select(j => j.JobID));

            JobInfieldDTO details = feed.GetJobDetailsForInfield(open);
            Assert.Equal(JobDetails.GetJobNumber(open), details.Job_No);
            Assert.Null(feed.GetJobDetailsForInfield(-open).Job_No);
        }

        [Fact]
        public void Location_StoresTheTechniciansPositionAsAGeographyPointOnlyWhenAskedTo()
        {
            var w = new World();
            int jobID = w.Dispatched();
            EHAMSDALocation point, plain;
            using (var uow = new UnitOfWorkMC())
            {
                var locations = new EHAMSDALocationES(uow);
                point = locations.CreateNew(w.TechID, jobID, -33.868820m, 151.209296m, "arrive", true);
                plain = locations.CreateNew(w.TechID, null, -34.051234m, 151.1m, "idle", false);
                uow.SaveAllChanges();
            }
            using (var uow = new UnitOfWorkMC())
            {
                var read = uow.context<EasyLinkEntities>().EHAMSDALocation.AsNoTracking().Where(l => l.ID == point.ID || l.ID == plain.ID).ToDictionary(l => l.ID);
                Assert.Equal((-33.86882, 151.209296), (read[point.ID].Position.Latitude, read[point.ID].Position.Longitude));
                Assert.Equal(4326, read[point.ID].Position.CoordinateSystemId);
                Assert.Null(read[plain.ID].Position);
                Assert.Equal(-34.051234m, read[plain.ID].Latitude);
            }
        }

        [Fact]
        public void InfieldEnRoute_AcceptsAndStampsEnRouteWithNotes()
        {
            var w = new World();
            int jobID = w.Dispatched();
            Assert.True(new MSDAJobDS(w.TechID, null).UpdateJobEnroute(jobID, w.TechID));

            Assert.IsType<DateTime>(Col("ja_datetime", jobID));
            Assert.IsType<DateTime>(Col("er_datetime", jobID));
            Assert.Equal(2L, Count("ehajobviewnote WHERE jobviewid = @p0 AND notetypeid = 28", jobID));
            Assert.Throws<NullReferenceException>(() => new MSDAJobDS(w.TechID, null).UpdateJobEnroute(-jobID, null));
        }

        [Fact]
        public void Tracking_RecordsInspectionReportAndRescheduleAgainstTheJobsVendor()
        {
            var w = new World();
            int jobID = w.Dispatched();
            var ds = new JobDS(w.TechID);
            EHAJobTracking sent = ds.SetInspectionReportSentTracking(jobID);
            EHAJobTracking moved = ds.SetRescheduleEventTracking(jobID);

            Assert.Equal(w.VendorID, sent.VendorID);
            Assert.Equal(new[] { 1, 2 }, new[] { sent.JobTrackingTypeID, moved.JobTrackingTypeID });
            Assert.Null(ds.SetRescheduleEventTracking(-jobID));
        }
    }
}
