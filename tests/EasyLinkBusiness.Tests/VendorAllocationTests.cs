using System;
using System.Data;
using System.Linq;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.JobData;
using EasyLinkBusiness.VendorData;
using Npgsql;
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

        static object Sql(string sql)
        {
            using (var cn = new NpgsqlConnection("Host=" + Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PG").Split(':')[0] + ";Port="
                + Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_PG").Split(':')[1] + ";Username=postgres;Database=easybuilddev;SearchPath=dbo,public"))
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

        [Fact]
        public void GetVendorList_JobWithAnUnknownJobTypeCode_AsksForManualAllocation()
        {
            World w = MakeWorld();
            Sql($"UPDATE ehajobview SET jobtypeid = NULL, jobtype = 'NOPE{w.Tag}' WHERE id = {w.JobID}");
            DataSet ds = null;

            string result = new Allocation(w.JobID, 1, Company).GetVendorList(ref ds);

            Assert.Equal("Allocate Contractor: Unknown job type! Please allocate job manually", result);
            Assert.Null(ds);
        }

        [Fact]
        public void SaveAllocation_SetsVendorTechnicianAndPriceOnTheJob()
        {
            World w = MakeWorld();
            bool fatal = true;

            string result = new JobVendor(w.JobID, w.V2, w.T1, 135.50m).SaveAllocation(ref fatal);

            Assert.Equal("", result);
            Assert.False(fatal);
            var saved = new JobVendor(w.JobID);
            Assert.Equal("", saved.Load());
            Assert.Equal((w.V2, "Beta " + w.Tag, w.T1, 135.50m), (saved.VendorID, saved.VendorName, saved.UserID, saved.VendorPrice));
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
    }
}
