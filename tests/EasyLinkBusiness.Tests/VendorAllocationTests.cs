using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.Admin.Allocation;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DomainObjectServices.Admin;
using EasyLinkBusiness.EntityServices.EasyBuild;
using EasyLinkBusiness.JobData;
using EasyLinkBusiness.VendorData;
using Npgsql;
using OfficeOpenXml;
using static EasyLinkGlobals.Enums;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    /// <summary>
    /// Contractors and allocation (VEN-1, VEN-2, ALC-1, ALC-2) against the PostgreSQL stand-in: each test makes its own
    /// suburb, job type, vendors, technicians and job
    /// </summary>
    public class VendorAllocationTests
    {
        const int Company = 29;

        static object Sql(string sql, string db = "easybuilddev")
        {
            using (var cn = new NpgsqlConnection("Host=" + Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PG").Split(':')[0] + ";Port="
                + Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PG").Split(':')[1] + ";Username=postgres;SearchPath=dbo,public;Database=" + db))
            {
                cn.Open();
                using (var cmd = new NpgsqlCommand(sql, cn))
                    return cmd.ExecuteScalar();
            }
        }

        static int Id(string sql, string key = "id") => Convert.ToInt32(Sql(sql + " RETURNING " + key));

        static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>A vendor covering the suburb and job type for company 29, available, with a contact phone</summary>
        static int AddVendor(string name, int suburbID, int jobTypeID, int priority, bool bypassOHS = true)
        {
            int id = Id($"INSERT INTO vendorcompany (name, status, bypassohscheck, commercialterms, lanteviasuper, lanteviaworkcover, hidevendor, agreereleaseinformation, iskudosmember, rowguid, classificationid) VALUES ('{name}', 1, {bypassOHS}, false, false, false, false, false, false, gen_random_uuid(), 3)");
            Sql($"INSERT INTO vendorcontact (vendorid, phone, phoneafterhrs, mobile) VALUES ({id}, '02 9000 0000', '0400 111 222', '0400 333 444')");
            Sql($"INSERT INTO vendoravailable (vendorid, companyid, isavailable, allareas) VALUES ({id}, {Company}, 1, false)");
            Sql($"INSERT INTO vendorsuburb (vendorid, suburbid, priorityid, companyid) VALUES ({id}, {suburbID}, {priority}, {Company})");
            Sql($"INSERT INTO vendorjobtype (vendorid, jobtypeid, companyid) VALUES ({id}, {jobTypeID}, {Company})");
            return id;
        }

        static int AddTechnician(int vendorID, string first)
            => Id($"INSERT INTO users (userid, firstname, lastname, mobile, phone, status, vendorid, imageclearedforrelease) VALUES ('{first}{Tag()}', '{first}', 'Tech', '0411 000 000', '', true, {vendorID}, false)");

        sealed class World
        {
            public int SuburbID, JobTypeID, JobID, V1, V2, V3, T1, T2;
            public string Tag = VendorAllocationTests.Tag();
        }

        static World MakeWorld()
        {
            var w = new World();
            w.SuburbID = Id($"INSERT INTO menucountrystatecitysuburb (stateid, name, postcode, rowguid) VALUES (1, 'Sub{w.Tag}', '2{w.Tag.Substring(0, 3)}', gen_random_uuid())");
            w.JobTypeID = Id($"INSERT INTO menuehajobtype (code, description, status, companyid) VALUES ('JT{w.Tag}', 'Plumbing {w.Tag}', 1, {Company})");
            w.V1 = AddVendor("Alpha " + w.Tag, w.SuburbID, w.JobTypeID, 1, bypassOHS: false);
            int employee = Id($"INSERT INTO employees (firstname, loginname, vendorid, status, loggedin, terminatesession, carmfullaccess, treeviewsearchmode, rowguid, autopay) VALUES ('Ind', 'ind{w.Tag}', {w.V1}, true, false, false, false, false, gen_random_uuid(), false)", "recordid");
            Sql($"INSERT INTO employeeinduction (employeeid, inducteddate) VALUES ({employee}, now())");
            w.V2 = AddVendor("Beta " + w.Tag, w.SuburbID, w.JobTypeID, 2);
            w.V3 = AddVendor("Gamma " + w.Tag, w.SuburbID, w.JobTypeID, 3);
            Sql($"INSERT INTO vendorcertificate (vendorid, name, expirydate) VALUES ({w.V3}, 'Public liability', now() - interval '1 day')");
            w.T1 = AddTechnician(w.V1, "Ann");
            w.T2 = AddTechnician(w.V1, "Bob");
            w.JobID = Id($"INSERT INTO ehajobview (job_no, suburbid, suburb, postcode, jobtypeid, jobtype, clientcompanyid, jrcvd_datetime, jobsource, joinedatincident) VALUES ('J{w.Tag}', {w.SuburbID}, 'Sub{w.Tag}', '2{w.Tag.Substring(0, 3)}', {w.JobTypeID}, 'JT{w.Tag}', 1, now(), 2, false)");
            // an open complaint with an embargo against Bob
            int severity = Id($"INSERT INTO menuehajobfeedbackseverity (name, status, listorder, enforceembargo) VALUES ('Severe {w.Tag}', true, 1, true)");
            Sql($"INSERT INTO ehajobfeedback (jobid, statusid, escalated, severityid, tradesmanid, vendorid, insertedbyid, inserteddate) VALUES ({w.JobID}, 1, false, {severity}, {w.T2}, {w.V1}, 1, now())");
            return w;
        }

        // VEN-1

        [Fact]
        public void GetVendorList_GivesTheCoveringVendorsWithValidCertificatesAndTheirTechnicians()
        {
            World w = MakeWorld();
            DataSet ds = null;

            string result = new Allocation(w.JobID, 1, Company).GetVendorList(ref ds);

            Assert.Equal("", result);
            Assert.Equal(new[] { w.V1, w.V2 }, ds.Tables["Vendors"].Rows.Cast<DataRow>().Select(r => (int)r["ID"]).ToArray());
            Assert.Equal("Alpha " + w.Tag + " (0400 111 222)", ds.Tables["Vendors"].Rows[0]["Vendor"]);
            Assert.True((bool)ds.Tables["Vendors"].Rows[0]["Complaint"]);
            DataRow[] techs = ds.Tables["Vendors"].Rows[0].GetChildRows("VendorEmployees");
            Assert.Equal(new[] { "Ann Tech (0411 000 000)", "Bob Tech (0411 000 000)" }, techs.Select(r => (string)r["Employee"]).ToArray());
            Assert.Equal(new[] { false, true }, techs.Select(r => (bool)r["Embargo"]).ToArray());
        }

        [Theory]
        [InlineData("jobtypeid = NULL, suburbid = NULL", "")]    // found by job type code and suburb name and postcode
        [InlineData("jobtypeid = NULL, jobtype = 'NOPE'", "Allocate Contractor: Unknown job type! Please allocate job manually")]
        [InlineData("suburbid = NULL, suburb = 'Nowhere'", "Allocate Contractor: Unknown Suburb! This suburb needs to be added to EasyBuild. Please Allocate Job Manually.")]
        public void GetVendorList_JobWithoutIDs_LooksUpJobTypeAndSuburbByName(string change, string expected)
        {
            World w = MakeWorld();
            Sql($"UPDATE ehajobview SET {change} WHERE id = {w.JobID}");
            DataSet ds = null;

            string result = new Allocation(w.JobID, 1, Company).GetVendorList(ref ds);

            Assert.Equal(expected, result);
            Assert.Equal(expected == "" ? 2 : -1, ds == null ? -1 : ds.Tables["Vendors"].Rows.Count);
        }

        [Theory]
        [InlineData(2, 1, ExternalInterfaceType.EasyBuild)]
        [InlineData(9, 1373, ExternalInterfaceType.SYNOTIA)]
        [InlineData(1, 314, ExternalInterfaceType.Solvatra_Insurance)]
        public void GetVendorList_TellsTheJobsExternalSystemBySourceAndClient(int source, int client, ExternalInterfaceType expected)
        {
            World w = MakeWorld();
            Sql($"UPDATE ehajobview SET jobsource = {source}, clientcompanyid = {client} WHERE id = {w.JobID}");
            var allocation = new Allocation(w.JobID, 1, Company);
            DataSet ds = null;

            Assert.Equal("", allocation.GetVendorList(ref ds));
            Assert.Equal((expected, client), (allocation.ExternalInterfaceType, allocation.ClientCompanyID));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SaveAllocation_SetsVendorTechnicianAndPrice_AndClearsTheAcceptance(bool allocation)
        {
            World w = MakeWorld();
            Sql($"UPDATE ehajobview SET jr_datetime = now() WHERE id = {w.JobID}");
            bool fatal = true;
            var jobVendor = new JobVendor(w.JobID, w.V2, w.T1, 135.50m);

            string result = allocation ? jobVendor.SaveAllocation(ref fatal) : jobVendor.Save(ref fatal);

            Assert.Equal(("", false), (result, fatal));
            var saved = new JobVendor(w.JobID);
            Assert.Equal("", saved.Load());
            Assert.Equal((w.V2, "Beta " + w.Tag, w.T1, 135.50m), (saved.VendorID, saved.VendorName, saved.UserID, saved.VendorPrice));
            Assert.Equal(!allocation, Sql($"SELECT jr_datetime FROM ehajobview WHERE id = {w.JobID}") is DateTime);
        }

        [Fact]
        public void SaveAllocation_PushesTheNewTechnicianOfASynotiaJobToTheClientsSalesforce()
        {
            World w = MakeWorld();
            Sql($"UPDATE ehajobview SET jobsource = 9, clientcompanyid = 1373, externalid = 'SF{w.Tag}' WHERE id = {w.JobID}");
            Sql($"UPDATE users SET externalid = 'U{w.Tag}' WHERE id = {w.T1}");
            Sql($"UPDATE vendoravailable SET externalid = 'V{w.Tag}' WHERE vendorid = {w.V1} AND companyid = {Company}");
            bool fatal = true;

            string result = new JobVendor(w.JobID, w.V1, w.T1, 100m).SaveAllocation(ref fatal);

            Assert.Equal(("", false), (result, fatal));
            Assert.Equal(new[] { "U" + w.Tag, "V" + w.Tag }, EasyLinkExternalInterfaces.ExternalServices.Technicians["SF" + w.Tag]);
            Assert.Equal("Uploaded technician change to Client system.", Sql($"SELECT notes FROM ehajobviewnote WHERE jobviewid = {w.JobID} AND notetypeid = 34"));
        }

        [Fact]
        public void CheckVendorForAllocation_ReportsEachCheck()
        {
            World w = MakeWorld();

            var alpha = VendorAS.CheckVendorForAllocation(w.V1);
            var gamma = VendorAS.CheckVendorForAllocation(w.V3);

            // Alpha: active job vendor, available, inducted employee, but an open complaint
            Assert.Equal(new[] { true, true, false, true, true, true }, alpha.OrderBy(c => c.Key).Select(c => c.Value).ToArray());
            // Gamma: no inducted employee and an expired certificate
            Assert.Equal(new[] { true, true, true, true, false, false }, gamma.OrderBy(c => c.Key).Select(c => c.Value).ToArray());
        }

        [Fact]
        public void GetVendorListForDDL_GivesAVendorsTechnicianOnlyTheirVendor_OthersAllAllocatableVendors()
        {
            World w = MakeWorld();
            int office = Id($"INSERT INTO users (userid, firstname, status, imageclearedforrelease) VALUES ('office{w.Tag}', 'Office', true, false)");

            Assert.Equal(new[] { w.V1.ToString() }, VendorAS.GetVendorListForDDL(w.T1, true).Select(v => v.Key).ToArray());
            var all = VendorAS.GetVendorListForDDL(office, true);
            Assert.Equal("", all[0].Key);
            Assert.Equal(new[] { "Alpha " + w.Tag, "Beta " + w.Tag, "Gamma " + w.Tag }, all.Where(v => v.Value.EndsWith(w.Tag)).Select(v => v.Value).ToArray());
        }

        [Fact]
        public void VendorContactAndVendorLoad_GiveTheVendorsPhonesAndTechnician()
        {
            World w = MakeWorld();
            var contact = new VendorContact(w.V1);
            var vendor = new Vendor { ID = w.V1 };

            contact.Load();
            vendor.Load();

            Assert.Equal(("Alpha " + w.Tag, "02 9000 0000", "0400 111 222", w.T2, "Bob Tech"), (contact.VendorName, contact.VendorPhone, contact.VendorAfterHoursPhone, contact.UserID, contact.UserName));
            Assert.True(contact.UserIsLoaded);
            Assert.Equal("Alpha " + w.Tag + " (0400 111 222)", vendor.BuildContactString());
            var nobody = new VendorContact(-1);
            nobody.Load();
            Assert.False(nobody.UserIsLoaded);
        }

        [Fact]
        public void JobTypeAdmin_JobTypesOfVendorsAndConflictingPriorities()
        {
            World w = MakeWorld();
            var ids = new DataTable();
            ids.Columns.Add("ID", typeof(int));
            ids.Rows.Add(w.V1);
            ids.Rows.Add(w.V2);
            var jobTypes = new DataTable();
            jobTypes.Columns.Add("ID", typeof(int));
            jobTypes.Rows.Add(w.JobTypeID);

            DataTable covered = EasyLinkBusiness.AdminData.JobTypeAdmin.JobType.GetAllJobTypesByVendors(ids, Company);

            Assert.Equal(new[] { w.V1, w.V2 }, covered.Rows.Cast<DataRow>().Select(r => (int)r["VendorID"]).ToArray());
            Assert.True(EasyLinkBusiness.AdminData.JobTypeAdmin.JobType.CheckConflictedPriority(w.SuburbID, 2, jobTypes, Company));
            Assert.False(EasyLinkBusiness.AdminData.JobTypeAdmin.JobType.CheckConflictedPriority(w.SuburbID, 4, jobTypes, Company));
        }

        // VEN-2

        /// <summary>An office user with an EasyBuild employee account (by login name)</summary>
        static int AddOfficeUser(string tag)
        {
            Sql($"INSERT INTO employees (firstname, loginname, status, loggedin, terminatesession, carmfullaccess, treeviewsearchmode, rowguid, autopay) VALUES ('Office', 'off{tag}', true, false, false, false, false, gen_random_uuid(), false)");
            return Id($"INSERT INTO users (userid, firstname, status, imageclearedforrelease) VALUES ('off{tag}', 'Office', true, false)");
        }

        [Fact]
        public void OldVendor_AddsMovesAndDeletesCoverage()
        {
            World w = MakeWorld();
            int office = AddOfficeUser(w.Tag);
            int v4 = AddVendor("Delta " + w.Tag, Id($"INSERT INTO menucountrystatecitysuburb (stateid, name, rowguid) VALUES (1, 'Other{w.Tag}', gen_random_uuid())"), w.JobTypeID, 1);

            Assert.Equal("", Vendor.SaveNewSuburb(v4, w.SuburbID, 4, office, Company));
            Assert.True(Vendor.HasSuburb(v4, w.SuburbID, Company));
            Assert.Equal(4, Vendor.GetSuburbPriority(v4, w.SuburbID, Company));
            int id = Convert.ToInt32(Sql($"SELECT id FROM vendorsuburb WHERE vendorid = {v4} AND suburbid = {w.SuburbID}"));
            Assert.Equal("", Vendor.SaveSuburb(id, v4, w.SuburbID, 5));
            Assert.Equal(5, Vendor.GetSuburbPriority(v4, w.SuburbID, Company));
            Assert.Equal("", Vendor.DeleteSuburb(id, office, v4, "Moved out"));
            Assert.False(Vendor.HasSuburb(v4, w.SuburbID, Company));
            Assert.Equal("Moved out", Sql($"SELECT note FROM vendornote WHERE vendorid = {v4}")?.ToString());

            int jobType = Id($"INSERT INTO menuehajobtype (code, description, status, companyid) VALUES ('E{w.Tag}', 'Electrical {w.Tag}', 1, {Company})");
            Assert.False(Vendor.HasJobType(v4, jobType, Company));
            Assert.Equal("", Vendor.SaveNewJobType(v4, jobType, office, Company));
            Assert.True(Vendor.HasJobType(v4, jobType, Company));
        }

        [Fact]
        public void OldVendor_ChangesNeedAnEasyBuildAccount()
        {
            World w = MakeWorld();
            const string noAccount = "You must have an EasyBuild user account to perform this action.";

            Assert.Equal(noAccount, Vendor.SaveNewSuburb(w.V2, w.SuburbID, 4, w.T1, Company));
            Assert.Equal(noAccount, Vendor.SaveNewJobType(w.V2, w.JobTypeID, w.T1, Company));
            Assert.Equal("An error occurred deleting Vendor Suburb : " + noAccount, Vendor.DeleteSuburb(1, w.T1, w.V2, "x"));
        }

        [Fact]
        public void OldVendor_CheckAdd_NamesTheVendorsAlreadyHoldingThatPriority()
        {
            World w = MakeWorld();
            int v4 = AddVendor("Delta " + w.Tag, w.SuburbID, w.JobTypeID, 2);
            string holders = null;

            Assert.False(Vendor.CheckAddSuburb(v4, w.SuburbID, 1, Company, ref holders));
            Assert.Equal("Alpha " + w.Tag, holders);
            Assert.True(Vendor.CheckAddSuburb(v4, w.SuburbID, 4, Company, ref holders));
            Assert.False(Vendor.CheckAddJobType(v4, w.JobTypeID, Company, ref holders));
            Assert.Equal("Beta " + w.Tag, holders);
            Assert.Equal(4, Vendor.GetNextAvailableSuburbPriority(w.SuburbID, Company));
        }

        [Fact]
        public void OldVendor_VendorsFromSuburbJobType_MarksTheValidOnes()
        {
            World w = MakeWorld();
            Sql($"UPDATE vendoravailable SET isavailable = 0 WHERE vendorid = {w.V2}");

            DataTable dt = Vendor.GetVendorsFromSuburbJobType(w.SuburbID, w.JobTypeID, Company);

            Assert.Equal(new[] { true, false, false }, dt.Rows.Cast<DataRow>().Select(r => (bool)r["IsValid"]).ToArray());
        }

        [Fact]
        public void OldVendor_SearchByKeyword_ExcludingInvalidCertificates()
        {
            World w = MakeWorld();
            string sql = Vendor.GetVendorGridSelect(w.Tag);

            Assert.Equal(new[] { "Alpha " + w.Tag, "Beta " + w.Tag, "Gamma " + w.Tag }, Vendor.GetVendorSearchList(sql, false).Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray());
            Assert.Equal(new[] { "Alpha " + w.Tag, "Beta " + w.Tag }, Vendor.GetVendorSearchList(sql, true).Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray());
            Assert.Equal(new[] { "Beta " + w.Tag }, Vendor.GetVendorSearchList(Vendor.GetVendorGridSelect("beta " + w.Tag), true).Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray());
        }

        [Fact]
        public void OldVendor_SaveVendorAvailable_SavesAvailabilityNoteConfigurationAndTechnicians()
        {
            World w = MakeWorld();
            int office = AddOfficeUser(w.Tag);
            var employees = new DataTable();
            employees.Columns.Add("employeeID", typeof(int));
            employees.Columns.Add("available", typeof(bool));
            employees.Columns.Add("externalID", typeof(string));
            employees.Rows.Add(w.T1, false, "SF-" + w.Tag);

            Assert.Equal("", Vendor.SaveVendorAvailable(w.V1, false, true, "Call first", office, employees, "Away", Company, "EXT-" + w.Tag));

            Assert.False(Vendor.GetVendorAvailable(w.V1));
            Assert.Equal("EXT-" + w.Tag, Sql($"SELECT externalid FROM vendoravailable WHERE vendorid = {w.V1}")?.ToString());
            Assert.Equal("Call first", Sql($"SELECT instruction FROM ehavendorconfiguration WHERE vendorid = {w.V1} AND internalghrvendor")?.ToString());
            Assert.Equal("Away", Sql($"SELECT note FROM vendornote WHERE vendorid = {w.V1}")?.ToString());
            Assert.Equal("0 SF-" + w.Tag, Sql($"SELECT available || ' ' || externalid FROM users WHERE id = {w.T1}")?.ToString());
        }

        [Theory]
        [InlineData(true, PriceTypes.InHours, 100)]
        [InlineData(true, PriceTypes.PublicHoliday, 300)]
        [InlineData(false, PriceTypes.OutHours, 20)]
        public void OldVendor_PricesComeFromTheClientPriceElseTheVendorDefault(bool clientHasPrices, PriceTypes type, decimal expected)
        {
            World w = MakeWorld();
            int client = w.SuburbID;
            Sql($"UPDATE vendoravailable SET defaultinhoursprice = 10, defaultouthoursprice = 20, defaultinhourshourlyrate = 1, defaultouthourshourlyrate = 2 WHERE vendorid = {w.V1}");
            if (clientHasPrices)
                Sql($"INSERT INTO vendorclientprice (vendorid, clientid, inhoursprice, outhoursprice, publicholidayprice, inhourshourlyrate) VALUES ({w.V1}, {client}, 100, 200, 300, 50)");

            Assert.Equal(expected, Vendor.GetVendorJobPrice(w.V1, client, type));
            Assert.Equal(clientHasPrices ? (type == PriceTypes.InHours ? 50 : 0) : 2, Vendor.GetVendorHourlyRate(w.V1, client, type));
        }

        [Theory]
        [InlineData("2026-06-02 10:00", 100)]    // Tuesday in hours
        [InlineData("2026-06-02 20:00", 200)]    // Tuesday after hours
        [InlineData("2026-06-06 10:00", 300)]    // Saturday
        [InlineData("2026-06-08 10:00", 300)]    // public holiday
        public void VendorAS_GetVendorPrice_UsesTheClientsHoursOnTheJobDate(string received, decimal expected)
        {
            World w = MakeWorld();
            int client = w.SuburbID;
            Sql($"INSERT INTO clientcompanyinternalcompany (clientcompanyid, companyid, inhoursstarttime, inhoursfinishtime, insertedbyid, inserteddate) VALUES ({client}, {Company}, {TimeSpan.FromHours(8).Ticks}, {TimeSpan.FromHours(17).Ticks}, 1, now())");
            Sql($"INSERT INTO publicholiday (holidaydate, stateid, insertedby, inserteddate, name, rowguid) VALUES ('2026-06-08', {w.SuburbID}, 1, now(), 'Holiday', gen_random_uuid())");
            Sql($"INSERT INTO vendorclientprice (vendorid, clientid, inhoursprice, outhoursprice, publicholidayprice, outhourshourlyrate) VALUES ({w.V1}, {client}, 100, 200, 300, 80)");

            Assert.Equal(expected, VendorAS.GetVendorPrice(w.V1, client, DateTime.Parse(received), w.SuburbID));
            Assert.Equal(expected == 200 ? 80 : 0, VendorAS.GetVendorHourlyRate(w.V1, client, DateTime.Parse(received), w.SuburbID));
            Assert.Equal(0, VendorAS.GetVendorPrice(w.V1, client + 1, DateTime.Parse(received), w.SuburbID));    // no client hours
            Assert.Equal("Alpha " + w.Tag, VendorAS.GetName(w.V1));
        }

        [Fact]
        public void VendorES_SetsAvailabilityExternalIDAndNotes()
        {
            World w = MakeWorld();
            int v4 = Id($"INSERT INTO vendorcompany (name, status, commercialterms, lanteviasuper, lanteviaworkcover, hidevendor, agreereleaseinformation, iskudosmember, rowguid) VALUES ('Delta {w.Tag}', 1, false, false, false, false, false, false, gen_random_uuid())");
            using (var uow = new UnitOfWorkMC())
            {
                var es = new VendorES(uow);
                es.AddVendorAvailable(v4, true, 7, Company);
                es.UpdateVendorAvailable(Company, w.V1, false);
                es.UpdateVendorAvailableExternalID(Company, w.V1, "X" + w.Tag);
                es.AddVendorNote(v4, 1, "Joined", 7);
                uow.SaveAllChanges();
            }

            Assert.True(Vendor.GetVendorAvailable(v4));
            Assert.False(Vendor.GetVendorAvailable(w.V1));
            Assert.Equal("X" + w.Tag, Sql($"SELECT externalid FROM vendoravailable WHERE vendorid = {w.V1}")?.ToString());
            Assert.Equal("Joined", Sql($"SELECT note FROM vendornote WHERE vendorid = {v4}")?.ToString());
        }

        [Fact]
        public void VendorES_DDLVendorsFromUsers_GivesTheUsersVendorElseEveryVendorWithUsers()
        {
            World w = MakeWorld();
            int office = AddOfficeUser(w.Tag);
            using (var uow = new UnitOfWorkMC())
            {
                var es = new VendorES(uow);
                Assert.Equal(new[] { w.V1.ToString() }, es.GetDDLVendorsFromUsers(w.T2).Select(v => v.Key).ToArray());
                var all = es.GetDDLVendorsFromUsers(office, true);
                Assert.Equal("0", all[0].Key);
                Assert.Contains(all, v => v.Key == w.V1.ToString());
                Assert.DoesNotContain(all, v => v.Key == w.V2.ToString());
            }
        }

        [Fact]
        public void VendorUserDS_SavesATechniciansStartSuburbAndInstructions_AndPagesTheGrid()
        {
            World w = MakeWorld();
            var ds = new VendorUserDS(1, null);

            ds.UpdateVendorUser(w.T1, w.SuburbID, "Call ahead", "Emergencies only");
            ds.UpdateVendorUser(w.T1, w.SuburbID, "Call ahead twice", null);
            var grid = ds.GetVendorUserForGrid(1, 1, "UserName", "desc", w.V1);

            Assert.Equal(2, grid.RecordCount);
            var bob = Assert.Single(grid.SourceData);
            Assert.StartsWith("Bob", bob.UserName);
            Assert.Equal("Call ahead twice", ds.GetVendorUserForGrid(2, 1, "UserName", "desc", w.V1).SourceData.Single().BusinessDayInstruction);
            Assert.Throws<ArgumentException>(() => ds.GetVendorUserForGrid(1, 1, "NoSuchColumn", "asc", w.V1));
        }

        // ALC-1, ALC-2

        /// <summary>A client of company 29 covering the world's suburb and a second one, both in one allocation zone,
        /// with the world's job type in a new job type group</summary>
        static (int Client, int Suburb2, string Tab) MakeAllocationClient(World w)
        {
            int group = Id($"INSERT INTO menujobtypegroup (code, externalname, listorder, status, insertedbyid, inserteddate, companyid) VALUES ('G{w.Tag}', 'G{w.Tag}', 1, true, 1, now(), {Company})");
            Sql($"UPDATE menuehajobtype SET jobtypegroupid = {group} WHERE id = {w.JobTypeID}");
            int client = Id($"INSERT INTO clientcompany (name, groupcompany, status, rowguid, sendauthorisationcontract, allowassessmentdownload, removeadjusterreference) VALUES ('C{w.Tag}', false, true, gen_random_uuid(), false, false, false)");
            Sql($"INSERT INTO clientcompanyinternalcompany (clientcompanyid, companyid, insertedbyid, inserteddate) VALUES ({client}, {Company}, 1, now())");
            Sql($"INSERT INTO clientcompanyjobtype (clientcompanyid, jobtypeid, insertedbyid, inserteddate, companyid) VALUES ({client}, {w.JobTypeID}, 1, now(), {Company})");
            int suburb2 = Id($"INSERT INTO menucountrystatecitysuburb (stateid, name, postcode, rowguid) VALUES (1, 'Zub{w.Tag}', '9{w.Tag.Substring(0, 3)}', gen_random_uuid())");
            int zone = Id($"INSERT INTO ehasuburbcategory (name, categorytypeid, updatedbyid, updateddate) VALUES ('Zone {w.Tag}', 3, 1, now())");
            foreach (int suburb in new[] { w.SuburbID, suburb2 })
            {
                Sql($"INSERT INTO clientcompanysuburb (clientcompanyid, suburbid, coveredwef, updatedbyid, updated) VALUES ({client}, {suburb}, now(), 1, now())", "easybuildclientdev");
                Sql($"INSERT INTO ehasuburb (suburbid, categoryid, updatedbyid, updateddate) VALUES ({suburb}, {zone}, 1, now())");
            }
            return (client, suburb2, "C" + w.Tag + " G" + w.Tag);
        }

        static ExcelPackage ReadFile(int fileID)
        {
            using (var uow = new UnitOfWorkMC())
                return new ExcelPackage(new MemoryStream(new ReportFilesES(uow).GetByID(fileID).ReportData));
        }

        static string[] Contractors(ExcelWorksheet sheet, int row)
            => Enumerable.Range(5, 10).Select(c => sheet.Cells[row, c].Text).Where(t => t != "").ToArray();

        [Fact]
        public void AllocationWorkbook_DownloadChangeUploadValidateScheduleIntegrate()
        {
            World w = MakeWorld();
            var c = MakeAllocationClient(w);
            // a second page: Gamma also works a glazing job type of the client
            int glazing = Id($"INSERT INTO menujobtypegroup (code, externalname, listorder, status, insertedbyid, inserteddate, companyid) VALUES ('H{w.Tag}', 'H{w.Tag}', 2, true, 1, now(), {Company})");
            int glass = Id($"INSERT INTO menuehajobtype (code, description, status, companyid, jobtypegroupid) VALUES ('GL{w.Tag}', 'Glazing {w.Tag}', 1, {Company}, {glazing})");
            Sql($"INSERT INTO clientcompanyjobtype (clientcompanyid, jobtypeid, insertedbyid, inserteddate, companyid) VALUES ({c.Client}, {glass}, 1, now(), {Company})");
            Sql($"INSERT INTO vendorjobtype (vendorid, jobtypeid, companyid) VALUES ({w.V3}, {glass}, {Company})");
            // Delta, a roofer on no page, holds both suburbs
            int roof = Id($"INSERT INTO menuehajobtype (code, description, status, companyid) VALUES ('RF{w.Tag}', 'Roofing {w.Tag}', 1, {Company})");
            int delta = AddVendor("Delta " + w.Tag, c.Suburb2, roof, 2);
            Sql($"INSERT INTO vendorsuburb (vendorid, suburbid, priorityid, companyid) VALUES ({delta}, {w.SuburbID}, 3, {Company})");
            int office = AddOfficeUser(w.Tag);
            var ds = new ContractorAllocationDS(office, null);

            EHAAllocationWorkbook workbook = ds.CreateAllocationWorkbook(new WorkbookDownloadSettingsExternalDTO { ClientCompanyID = c.Client, ForUpload = true });
            workbook = ds.GenerateWorkbook(workbook.ID);

            byte[] upload;
            using (ExcelPackage excel = ReadFile(workbook.DownloadBinaryID.Value))
            {
                Assert.Equal(new[] { "Instructions", "Contractors", c.Tab, "C" + w.Tag + " H" + w.Tag }, excel.Workbook.Worksheets.Select(s => s.Name).ToArray());
                ExcelWorksheet page = excel.Workbook.Worksheets[c.Tab];
                Assert.Equal("Zone " + w.Tag, page.Cells[1, 2].Text);
                Assert.Equal(new[] { w.SuburbID.ToString(), c.Suburb2.ToString() }, new[] { page.Cells[3, 1].Text, page.Cells[4, 1].Text });
                Assert.Equal(new[] { "Alpha " + w.Tag, "Beta " + w.Tag, "Gamma " + w.Tag }, Contractors(page, 3));
                Assert.Empty(Contractors(page, 4));
                // Beta first and Alpha second in the first suburb, Gamma moves to the second suburb
                page.Cells[3, 5].Value = "Beta " + w.Tag;
                page.Cells[3, 6].Value = "Alpha " + w.Tag;
                page.Cells[3, 7].Value = null;
                page.Cells[4, 5].Value = "Gamma " + w.Tag;
                // the glazing page shows Gamma in the first suburb too: taken out there, not placed in the second;
                // Beta and Delta, who hold the first suburb, are put there and keep their one row; Delta keeps the second suburb
                ExcelWorksheet glazingPage = excel.Workbook.Worksheets["C" + w.Tag + " H" + w.Tag];
                Assert.Equal(new[] { "Gamma " + w.Tag }, Contractors(glazingPage, 3));
                glazingPage.Cells[3, 5, 3, 14].Value = null;
                glazingPage.Cells[3, 5].Value = "Beta " + w.Tag;
                glazingPage.Cells[3, 6].Value = "Delta " + w.Tag;
                upload = excel.GetAsByteArray();
            }

            EHAReportFile file = ds.SaveUploadedFileForValidation(upload);
            ValidationResponseDTO check = ds.ValidateUploadedFile(file.ID);
            Assert.False(check.ValidationFailed, check.FailureReason);
            Assert.Equal(workbook.ID, check.WorkbookID);
            check = ds.ContinueWorkbookValidaton(workbook.ID);
            Assert.True(check.ValidationCompleted, check.FailureReason);

            string note = null;
            Assert.True(ds.CheckWorkbookCanBeScheduled(workbook.ID, ref note), note);
            string tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            Assert.True(ds.CheckScheduleDate(tomorrow) && ds.CheckTimeslot("9AM") && ds.CheckAppointmentNotInPast(tomorrow, "9AM"));
            Assert.True(ds.ScheduleWorkbookIntegration(workbook.ID, tomorrow, "9AM"));
            EHAAllocationWorkbook queued = Assert.Single(ds.GetWorkbooksInQueueToBeImplemented(), q => q.ID == workbook.ID);
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(9), queued.UploadWEF);

            WorkbookIntegrationRepsonse result = ds.IntegrateWorkbook(queued);

            Assert.True(result.IsCompleted, result.Message);
            Assert.Equal("2 1 2", Sql($"SELECT string_agg(priorityid::text, ' ' ORDER BY vendorid DESC) FROM vendorsuburb WHERE suburbid = {w.SuburbID}"));
            Assert.Equal(2, Convert.ToInt32(Sql($"SELECT priorityid FROM vendorsuburb WHERE suburbid = {c.Suburb2} AND vendorid = {delta}")));
            Assert.Equal(w.V3, Convert.ToInt32(Sql($"SELECT vendorid FROM vendorsuburb WHERE suburbid = {c.Suburb2} AND priorityid = 1")));
            Assert.Equal(1L, Sql($"SELECT count(*) FROM vendorjobtype WHERE vendorid = {w.V2} AND jobtypeid = {glass}"));
            Assert.Equal((int)AllocationWorkbookStatus.Integrated, ds.GetWorkbookDetails(workbook.ID).Workbook.StatusID);
        }

        /// <summary>Generates an upload workbook for the world's client and gives it back with the first suburb row changed</summary>
        static (ContractorAllocationDS Ds, int WorkbookID, byte[] Upload, int Client) DownloadAndChange(World w, params string[] firstRow)
        {
            var c = MakeAllocationClient(w);
            var ds = new ContractorAllocationDS(AddOfficeUser(w.Tag), null);
            int id = ds.CreateAllocationWorkbook(new WorkbookDownloadSettingsExternalDTO { ClientCompanyID = c.Client, ForUpload = true }).ID;
            using (ExcelPackage excel = ReadFile(ds.GenerateWorkbook(id).DownloadBinaryID.Value))
            {
                for (int i = 0; i < 10; i++)
                    excel.Workbook.Worksheets[c.Tab].Cells[3, 5 + i].Value = i < firstRow.Length ? firstRow[i]?.Replace("*", w.Tag) : null;
                return (ds, id, excel.GetAsByteArray(), c.Client);
            }
        }

        [Theory]
        [InlineData("is not a contractor of the contractor list", "Alpha *", "Nobody *")]
        [InlineData("contractors must fill the contractor columns in order, without gaps", "Alpha *", null, "Beta *")]
        [InlineData("is allocated more than once to the suburb", "Alpha *", "Alpha *")]
        public void AllocationWorkbook_UploadWithAMistake_FailsValidationWithAnErrorsFile(string error, params string[] firstRow)
        {
            var wb = DownloadAndChange(MakeWorld(), firstRow);

            Assert.False(wb.Ds.ValidateUploadedFile(wb.Ds.SaveUploadedFileForValidation(wb.Upload).ID).ValidationFailed);
            ValidationResponseDTO check = wb.Ds.ContinueWorkbookValidaton(wb.WorkbookID);

            Assert.True(check.ValidationFailed);
            Assert.Contains(error, check.FailureReason);
            using (ExcelPackage errors = ReadFile(check.ErrorFileID.Value))
                Assert.Contains(error, errors.Workbook.Worksheets["Errors"].Cells[2, 2].Text);
            string note = null;
            Assert.False(wb.Ds.CheckWorkbookCanBeScheduled(wb.WorkbookID, ref note));
            Assert.Equal($"Workbook {wb.WorkbookID} has an errors file attached to it", note);
        }

        [Fact]
        public void AllocationWorkbook_UploadOfAnotherFile_IsRejected()
        {
            var ds = new ContractorAllocationDS(1, null);

            Assert.Equal("The uploaded file is not an Excel workbook", ds.ValidateUploadedFile(ds.SaveUploadedFileForValidation(new byte[] { 1, 2, 3 }).ID).FailureReason);
            using (var excel = new ExcelPackage())
            {
                excel.Workbook.Worksheets.Add("Sheet1");
                Assert.Equal("The uploaded file is not an allocation workbook", ds.ValidateUploadedFile(ds.SaveUploadedFileForValidation(excel.GetAsByteArray()).ID).FailureReason);
            }
        }

        [Fact]
        public void AllocationWorkbook_ScheduledIntegrationCanBeCancelledOnce()
        {
            World w = MakeWorld();
            var wb = DownloadAndChange(w, "Beta *");
            wb.Ds.ValidateUploadedFile(wb.Ds.SaveUploadedFileForValidation(wb.Upload).ID);
            Assert.True(wb.Ds.ContinueWorkbookValidaton(wb.WorkbookID).ValidationCompleted);
            Assert.True(wb.Ds.ScheduleWorkbookIntegration(wb.WorkbookID, DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"), "2PM"));
            string note = null;

            Assert.True(wb.Ds.CancelWorkbookScheduledImplementation(wb.WorkbookID, ref note));
            Assert.False(wb.Ds.CancelWorkbookScheduledImplementation(wb.WorkbookID, ref note));

            Assert.Contains("cancellation is inappropriate", note);
            AllocationWorkbookDetails details = wb.Ds.GetWorkbookDetails(wb.WorkbookID);
            Assert.Equal(("Cancelled", "Office "), (details.StatusName, details.CancelledBy));
            Assert.DoesNotContain(wb.Ds.GetWorkbooksInQueueToBeImplemented(), q => q.ID == wb.WorkbookID);
            Assert.Equal(new[] { w.V1, w.V2, w.V3 }, new[] { 1, 2, 3 }.Select(p => Convert.ToInt32(Sql($"SELECT vendorid FROM vendorsuburb WHERE suburbid = {w.SuburbID} AND priorityid = {p}"))).ToArray());
        }

        [Fact]
        public void AllocationWorkbook_ListedInTheGridAndAgeExpiredAfterTheThreshold()
        {
            World w = MakeWorld();
            var wb = DownloadAndChange(w);

            var grid = wb.Ds.GetWorkbooksForGrid(1, 1000, "WorkbookID", "desc", false, null, null, null, (int)AllocationWorkbookStatus.DownloadGenerated);
            var row = Assert.Single(grid.SourceData, g => g.WorkbookID == wb.WorkbookID);
            Assert.Equal(("Download generated", "Office "), (row.Status, row.DownloaderName));
            Assert.Equal((wb.Client, true), (wb.Ds.GetWorkbookDownloadSettings(wb.WorkbookID).ClientCompanyID.Value, wb.Ds.GetWorkbookDownloadSettings(wb.WorkbookID).ForUpload));

            Sql($"UPDATE ehaallocationworkbook SET downloaded = now() - interval '30 days' WHERE id = {wb.WorkbookID}");
            Assert.Equal("This workbook has expired and can no longer be uploaded", wb.Ds.ValidateUploadedFile(wb.Ds.SaveUploadedFileForValidation(wb.Upload).ID).FailureReason);
            Assert.Contains(wb.Ds.AgeExpireOutOfDateDownloads(), e => e.ID == wb.WorkbookID);
            Assert.Equal((int)AllocationWorkbookStatus.AgeExpired, wb.Ds.GetWorkbookDetails(wb.WorkbookID).Workbook.StatusID);
        }

        [Fact]
        public void AllocationWorkbook_LookupsForTheDownloadPage()
        {
            World w = MakeWorld();
            var wb = DownloadAndChange(w);

            Assert.Equal(new[] { 0, 1, 2, 3 }, wb.Ds.GetActiveWorkbookStatusesForDDL(true).Take(4).Select(s => s.Key).ToArray());
            AllocationSuburbCategoryDTO categories = wb.Ds.GetAllocationSuburbCategories(true);
            Assert.Contains(categories.CategoryDDLs[3], c => c.Value == "Zone " + w.Tag);
            DefaultImplementationAppointmentData dates = wb.Ds.GetDefaultImplementationDates();
            Assert.Equal((3, 5, 2, 3), (dates.DailyWindowStartHour, dates.DailyWindowEndHour, dates.DefaultAllocationStartHour, dates.DefaultAllocationEndHour));
            EHAAllocationWorkbook workbook = wb.Ds.GetWorkbookDetails(wb.WorkbookID).Workbook;
            Assert.True(Assert.Single(wb.Ds.UpdateWorkbooksToAdvisorySent(new List<EHAAllocationWorkbook> { workbook })).AdvisorySent);
            Assert.True(wb.Ds.GetWorkbookDetails(wb.WorkbookID).Workbook.AdvisorySent);
        }

        [Theory]
        [InlineData("9AM", true)]
        [InlineData("13:00", true)]
        [InlineData("11PM", true)]
        [InlineData("25", false)]
        [InlineData("", false)]
        public void AllocationWorkbook_ScheduleTimeslots(string timeslot, bool valid)
        {
            Assert.Equal(valid, new ContractorAllocationDS(1, null).CheckTimeslot(timeslot));
        }

        // ALC-2

        [Fact]
        public void AllocationBooklet_IsMadeOnlyWhenCoverageChangedSinceTheLastOne()
        {
            World w = MakeWorld();
            var c = MakeAllocationClient(w);
            int office = AddOfficeUser(w.Tag);
            Assert.Equal("", Vendor.SaveNewSuburb(w.V2, c.Suburb2, 1, office, Company));
            var ds = new ContractorAllocationDS(office, null);

            GetAllocationBookletDTO booklet = ds.GetAllocationBookletID();
            Assert.True(booklet.MustBeGenerated);
            EHAAllocationWorkbook generated = ds.GenerateWorkbook(booklet.AllocationBookletID);

            Assert.Equal((int)AllocationWorkbookStatus.AllocationBooklet, generated.StatusID);
            using (ExcelPackage excel = ReadFile(generated.DownloadBinaryID.Value))
            {
                Assert.Equal("Contractor Allocation Booklet", excel.Workbook.Properties.Title);
                Assert.DoesNotContain(excel.Workbook.Worksheets, s => s.Name == "Contractors");
                ExcelWorksheet page = excel.Workbook.Worksheets[c.Tab];
                Assert.Equal(new[] { "Alpha " + w.Tag, "Beta " + w.Tag, "Gamma " + w.Tag }, Contractors(page, 3));
                Assert.Equal(new[] { "Beta " + w.Tag }, Contractors(page, 4));
                Assert.True(page.Protection.IsProtected && page.Cells[3, 5].Style.Locked);
            }
            GetAllocationBookletDTO again = ds.GetAllocationBookletID();
            Assert.Equal((false, booklet.AllocationBookletID), (again.MustBeGenerated, again.AllocationBookletID));
        }
    }
}
