using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EasyLinkBusiness.AdminData;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DomainObjectServices.Admin;
using EasyLinkBusiness.DomainObjectServices.Config;
using EasyLinkBusiness.DomainObjectServices.Product;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.DTO.Admin.Suburbs;
using EasyLinkBusiness.DTO.Admin.ClientProduct;
using EasyLinkBusiness.DataTransformServices.Admin;
using EasyLinkBusiness.DTO.Config;
using EasyLinkBusiness.Models;
using Company = EasyLinkBusiness.AdminData.Company;
using EasyLinkGlobals;
using Xunit;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;

namespace EasyLinkBusiness.Tests
{
    /// <summary>
    /// Administration and suburb jobs (ADM-1 to ADM-7, SUB-1 to SUB-3) against the PostgreSQL stand-in
    /// </summary>
    public class AdminSuburbTests
    {
        static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        // a job company of this test run (job types and groups are kept per company)
        static readonly int Co = 100000 + new Random().Next(800000);

        /// <summary>Runs one statement on the EasyBuild database and gives back its first value</summary>
        static object Sql(string sql, bool crm = false)
        {
            using (SqlConnection conn = new SqlConnection(crm ? DatabaseCore.CRMConnectionString : DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        static int Id(string sql, bool crm = false) => Convert.ToInt32(Sql(sql + " RETURNING id", crm));

        static int NewSuburb(int state, string name, string postcode, object zone = null) =>
            Id($"INSERT INTO menucountrystatecitysuburb (stateid, name, postcode, zoneid, rowguid) VALUES ({state}, '{name}', '{postcode}', {zone ?? "NULL"}, newid())");

        static int NewState(string name, object country = null) =>
            Id($"INSERT INTO menucountrystate (name, countryid, rowguid, timezoneinfoid) VALUES ('{name}', {country ?? $"(SELECT countryid FROM menucountrystate WHERE id = {Place.Value.State})"}, newid(), 'Australia/Sydney')");

        static int NewProduct(int client, string name, int clientProductID, int maxProperties = 1) =>
            Id($"INSERT INTO menuclientsubscriptionproduct (name, clientproductid, clientcompanyid, listorder, status, emailcompletiontopropertymanager, maximumallowedproperties, insertedbyid, inserteddate) VALUES ('{name}', {clientProductID}, {client}, {clientProductID}, true, false, {maxProperties}, 1, now())", true);

        static int NewClient(string name, bool directWorks = false) =>
            Id($"INSERT INTO clientcompany (name, groupcompany, status, rowguid, sendauthorisationcontract, allowassessmentdownload, removeadjusterreference, isdirectworks) VALUES ('{name}', false, true, newid(), false, false, false, {directWorks})");

        // a country, a state, a zone and two suburbs of this test run
        static readonly Lazy<(int State, int Zone, int Zone2, int Sub1, int Sub2)> Place = new Lazy<(int, int, int, int, int)>(() =>
        {
            int country = Id($"INSERT INTO menucountry (name, rowguid, gst) VALUES ('Land {Tag}', newid(), 0.1)");
            int state = NewState("State " + Tag, country);
            int zone = Id($"INSERT INTO menuzone (name, stateid, status, rowguid) VALUES ('Zone {Tag}', {state}, true, newid())");
            int zone2 = Id($"INSERT INTO menuzone (name, stateid, status, rowguid) VALUES ('Zone2 {Tag}', {state}, true, newid())");
            int s1 = NewSuburb(state, "MOUNT ALPHA" + Tag, "9" + Tag.Substring(0, 3), zone), s2 = NewSuburb(state, "Beta Creek " + Tag, "8" + Tag.Substring(0, 3));
            return (state, zone, zone2, s1, s2);
        });

        // ---- SUB-3 suburb, postcode and zone lookup, search overrides

        [Fact]
        public void SUB3_SuburbLookupByNameIdAndZone()
        {
            var p = Place.Value;
            string pc1 = "9" + Tag.Substring(0, 3), pc2 = "8" + Tag.Substring(0, 3);
            Assert.Equal(p.Sub1, EasyBuildAS.FindSuburbID("MOUNT ALPHA" + Tag, pc1));
            Assert.Equal(p.Sub1, EasyBuildAS.FindSuburbID("MT ALPHA" + Tag, pc1));
            Assert.Equal(p.Sub2, EasyBuildAS.FindSuburbID("beta-creek " + Tag, pc2));
            Assert.Null(EasyBuildAS.FindSuburbID("Nowhere" + Tag, pc2));
            Assert.Null(EasyBuildAS.FindSuburbID("", pc2));
            Assert.Equal("Beta Creek " + Tag, EasyBuildAS.GetSuburbName(p.Sub2));
            Assert.Equal(p.State, EasyBuildAS.FindState("State " + Tag));
            Assert.NotNull(EasyBuildAS.GetStateTimezone(p.State));

            var ds = new MasterSuburbDS(1, null);
            Assert.Equal("Beta Creek " + Tag + ", State " + Tag + ", " + pc2, ds.GetSuburbByID(p.Sub2).SearchResponses.Single().Name);
            Assert.Equal(new[] { p.Sub1 }, ds.SearchForSuburbByName("ALPHA" + Tag, 100).SearchResponses.Select(r => r.ID));

            int suburbID = 0, stateID = 0, zoneID = 0;
            Assert.Equal("", ZoneAS.GetSuburbID("MOUNT ALPHA" + Tag, ref suburbID, pc1, ref stateID));
            Assert.Equal((p.Sub1, p.State), (suburbID, stateID));
            Assert.Equal("Error. Could not resolve suburb.", ZoneAS.GetSuburbID("Nowhere" + Tag, ref suburbID, pc1, ref stateID));
            Assert.Equal("", ZoneAS.GetZoneBySuburbID(p.Sub1, ref zoneID));
            Assert.Equal(p.Zone, zoneID);
            Assert.StartsWith("Warning", ZoneAS.GetZoneBySuburbID(p.Sub2, ref zoneID));
            Assert.Equal(pc2, ZoneAS.GetPostcodeAJAX(p.Sub2).Postcode);
            Assert.Equal(pc2, EasyLinkBusiness.UserData.ContactAddress.GetPostCode(p.Sub2, Enums.ContactType.PersonCommercial));
            Assert.Equal("", EasyLinkBusiness.UserData.ContactAddress.GetPostCode(-1, Enums.ContactType.PersonCommercial));
            Assert.Equal(new[] { "", "Beta Creek " + Tag + " " + pc2, "MOUNT ALPHA" + Tag + " " + pc1 }, Zones.GetSuburbsAJAX(p.State, true).Suburbs.Select(s => s.Text));
        }

        [Fact]
        public void SUB3_SearchOverrideIsAddedFoundAndDeleted()
        {
            var p = Place.Value;
            var ds = new SearchOverrideDS(1, null);
            var suburb = Enums.SearchOverrideType.Suburb;
            var added = ds.AddSearchOverride(suburb, " Alfa " + Tag + " ", p.Sub1);
            Assert.True(added.IsValid);
            Assert.True(ds.AddSearchOverride(suburb, "Bet " + Tag, p.Sub2).IsValid);
            Assert.True(ds.AddSearchOverride(suburb, "ALFA " + Tag, p.Sub2).IsDuplicate);
            Assert.False(ds.AddSearchOverride(suburb, "", p.Sub2).CompleteData);
            Assert.Equal(p.Sub1, EasyBuildAS.FindSuburbIDViaSearchOverride("alfa " + Tag));
            Assert.Contains(ds.GetSearchOverrides(suburb).SearchOverrides, o => o.DodgySuburb == "Bet " + Tag && o.SuburbID == p.Sub2);
            ds.DeleteSearchOverride(added.SearchOverrideID.Value);
            Assert.Null(EasyBuildAS.FindSuburbIDViaSearchOverride("alfa " + Tag));
        }
    
        // ---- ADM-6 client company and product configuration rules

        [Fact]
        public void ADM6_ClientCompanyAndProductRules()
        {
            int client = NewClient("Client A " + Tag, true), other = NewClient("Client B " + Tag);
            Assert.Equal("Client A " + Tag, ClientCompanyAS.GetName(client));
            Assert.True(ClientCompanyAS.IsClientDirectWorks(client));
            Assert.False(ClientCompanyAS.DoesClientExist(-1));
            Assert.Equal("Client B " + Tag, EHAProductConfigurationAS.GetClientColloquialName(other, true));

            int prod1 = NewProduct(client, "Gold " + Tag, 1, 3);
            NewProduct(client, "Silver " + Tag, 2);
            Assert.Equal(prod1, EHAProductConfigurationAS.GetProductID(client, 1));
            Assert.Equal(0, EHAProductConfigurationAS.GetProductID(other, 1));
            Assert.Equal("Gold " + Tag, EHAProductConfigurationAS.GetProductName(prod1));
            Assert.Equal(new[] { 3, 1 }, new[] { 1, 2 }.Select(k => EHAProductConfigurationAS.GetProductMaxAddresses(client)[k]));

            int renewal = Id($"INSERT INTO menuclientmembershipstatus (clientstatus, clientcompanyid, status, listorder, allowrenewal) VALUES ('Renewal {Tag}', {client}, true, 1, true)", true);
            Assert.True(EHAProductConfigurationAS.IsInRenewalState(renewal, client));
            Assert.False(EHAProductConfigurationAS.IsInRenewalState(renewal, other));

            int covered = Place.Value.Sub1, later = Place.Value.Sub2;
            Sql($"INSERT INTO clientcompanysuburb (clientcompanyid, suburbid, coveredwef, updatedbyid, updated) VALUES ({client}, {covered}, now() - interval '1 day', 1, now()), ({client}, {later}, now() + interval '1 day', 1, now())", true);
            Assert.True(EHAProductConfigurationAS.IsSuburbCovered(client, covered));
            Assert.False(EHAProductConfigurationAS.IsSuburbCovered(client, later));
            Assert.False(EHAProductConfigurationAS.IsSuburbCovered(other, covered));
        }

        [Fact]
        public void ADM6_ClientHoursJobTypesAndWorkTypeMapping()
        {
            int co = Co + 6, client = NewClient("Client Hours " + Tag), scheduled = NewClient("Client Sched " + Tag);
            TimeSpan start = TimeSpan.Zero, end = TimeSpan.Zero;
            Assert.Equal("No Client hours have been entered for this Client", ClientCompanyAS.GetNormalHours(client, ref start, ref end));
            Sql($"INSERT INTO clientcompanyinternalcompany (clientcompanyid, companyid, inhoursstarttime, inhoursfinishtime, insertedbyid, inserteddate) VALUES ({client}, 29, {TimeSpan.FromHours(8).Ticks}, {TimeSpan.FromHours(17).Ticks}, 1, now())");
            Assert.Equal("", ClientCompanyAS.GetNormalHours(client, ref start, ref end));
            Assert.Equal((8.0, 17.0), (start.TotalHours, end.TotalHours));
            // an operator user (no client, no vendor) picks from JALVIREN's clients
            var ddl = ClientCompanyAS.GetJALVIRENClientListForDDL(-Co, true, new List<int> { scheduled });
            Assert.Equal(("0", ""), (ddl[0].Key, ddl[0].Value));
            Assert.Contains(ddl, k => k.Key == client.ToString() && k.Value == "Client Hours " + Tag);

            Sql($"INSERT INTO ehaclientcompanyworktypemap (emergencyclientid, scheduledclientid, insertedbyid, inserteddate, companyid) VALUES ({client}, {scheduled}, 1, now(), {co})");
            Assert.Equal((scheduled, co), (ClientCompanyAS.GetMappedScheduledWorksClient(client), ClientCompanyAS.GetMappedCompanyIDForClient(client)));

            // an old job type resolves to the client's job type of the same group
            var (g1, _, etaClient) = EtaSetup(co, Tag + "h");
            int old = Id($"INSERT INTO menuehajobtype (code, status, listorder, jobtypegroupid, companyid) VALUES ('OLD{Tag}', 1, 1, {g1}, {co})");
            int clientJobType = JobTypeAdmin.JobType.GetJobTypeID("JT" + g1, co);
            Assert.True(ClientCompanyAS.DoesClientOperateJobType(etaClient, co, clientJobType));
            Assert.Equal(clientJobType, ClientCompanyAS.GetClientJobTypeByJobTypeGroup(etaClient, co, g1));
            int newID = 0; string newCode = null;
            Assert.True(JobTypeAS.TryResolveJobType(etaClient, "OLD" + Tag, co, ref newID, ref newCode));
            Assert.Equal((clientJobType, "JT" + g1), (newID, newCode));
            Assert.False(JobTypeAS.TryResolveJobType(client, "OLD" + Tag, co, ref newID, ref newCode));
        }

        [Fact]
        public void ADM6_OldCompanyClassReadsCompanyRow()
        {
            int company = Id($"INSERT INTO company (name, acn, phone, streetnumber, streetname, streettype, suburb, state, postcode, letterheadname, stormmode, mmsusername, status, rowguid, countryid, addresscountryid, lanteviabrandingcompany) VALUES ('Co {Tag}', '123', '0355', '1', 'Main', 'St', 'Town', 'VIC', '3000', 'Co Pty {Tag}', true, 'mms{Tag}', true, newid(), 1, 1, false)");
            Company.CompanyInfo info = Company.GetCompanyInfo(company);
            Assert.Equal(("Co " + Tag, "1 Main St Town, VIC 3000", "Co Pty " + Tag), (info.Name, info.Address, info.LetterHeadName));
            Assert.True(Company.GetCompanyStormMode(company));
            Assert.False(Company.GetCompanyStormMode(-1));
            string user = null, pwd = null;
            Assert.Equal("", Company.GetMMSCredentials(ref user, ref pwd, company));
            Assert.Equal("mms" + Tag, user);
            Assert.Equal("Could not find MMS Login Credentials.", Company.GetMMSCredentials(ref user, ref pwd, -1));
            Sql("INSERT INTO companylogos (companyid, logo, insertedbyid, inserteddate) VALUES (29, '\\x89504e47', 1, now())");
            Assert.NotEmpty(Company.GetJALVIRENLogo());
        }
    
        // ---- ADM-1 job types, job-type groups and trades

        [Fact]
        public void ADM1_JobTypeGroupsAreSavedListedAndLinkedToProducts()
        {
            int zone = Place.Value.Zone;
            var ds = new JobTypeGroupDS(1, null);
            Assert.Equal(10, ds.GetNextListOrder(Co));
            MenuJobTypeGroup plumb = ds.SaveJobTypeGroup(0, "PLUMB" + Tag, true, false, 15, "Plumbing", Co, 1);
            MenuJobTypeGroup elec = ds.SaveJobTypeGroup(0, "ELEC" + Tag, true, false, 23, "Electrical", Co, 1);
            Assert.Null(ds.SaveJobTypeGroup(0, "PLUMB" + Tag, true, false, 40, "again", Co, 1));
            Assert.Equal(30, ds.GetNextListOrder(Co));
            Assert.Throws<Exception>(() => ds.SaveJobTypeGroup(elec.ID, "PLUMB" + Tag, true, false, 23, "Electrical", Co, 1));
            ds.SaveJobTypeGroup(elec.ID, "ELEC" + Tag, false, true, 25, "Electrics", Co, 1);

            var dto = (JobTypeGroupDTO)ds.GetJobTypeGroup(elec.ID).Data["JobTypeGroup"];
            Assert.Equal(("Electrics", false, 25), (dto.ExternalName, dto.Status, dto.ListOrder));
            Assert.False(ds.GetJobTypeGroup(-1).Status);
            Assert.Equal(new[] { "", "PLUMB" + Tag }, ds.GetJobTypeGroupByClientForDDL(Co, null, true).Select(k => k.Value));
            // a new group gets the default ETA in every zone
            int eta = 0;
            Assert.Equal("", ETAAdmin.GetETAValue(plumb.ID, zone, ref eta));
            Assert.Equal(180, eta);

            int client = NewClient("Client JTG " + Tag);
            int p1 = NewProduct(client, "P1 " + Tag, 1), p2 = NewProduct(client, "P2 " + Tag, 2);
            Assert.True(ds.SaveJobTypeGroupClientProducts(plumb.ID, new List<int> { p1, p2 }, 1));
            Assert.Equal(p1, ds.GetJobTypeGroupClientProduct(plumb.ID, client).Key);
            Assert.True(ds.SaveJobTypeGroupClientProducts(plumb.ID, new List<int> { p2 }, 1));
            Assert.Equal("P2 " + Tag, ds.GetJobTypeGroupClientProduct(plumb.ID, client).Value);
            Assert.False(ds.SaveJobTypeGroupClientProducts(0, new List<int> { p2 }, 1));
        }

        [Fact]
        public void ADM1_OldJobTypeAdminSavesAndResolvesJobTypes()
        {
            int co = Co + 1;
            var group = new JobTypeAdmin.JobTypeGroup(Id($"INSERT INTO menujobtypegroup (code, listorder, status, insertedbyid, inserteddate, companyid, externalname) VALUES ('ROOF{Tag}', 10, true, 1, now(), {co}, 'Roofing')"), co);
            string l = group.Load(); Assert.True(l == "", l);
            Assert.Equal("ROOF" + Tag, group.Group.Code);
            group.Group.ListOrder = 12;
            Assert.Equal("", group.Save(1));
            Assert.Equal(20, JobTypeAdmin.GetNextListOrder(Enums.JobTypeAdminObject.JobTypeGroup, co));
            Assert.Equal("Error. No User ID supplied.", new JobTypeAdmin.JobTypeGroup(0, co) { Group = new MenuJobTypeGroup { Code = "NEW" + Tag } }.Save());

            var leak = new JobTypeAdmin.JobType("leak" + Tag, co) { Desc = "Leak", Status = true, ListOrder = 5, MaterialSpend = true, GroupID = group.Group.ID, InsertedByID = 1 };
            Assert.True(leak.IsJobTypeValid());
            Assert.Equal("", leak.SaveNew());
            Assert.False(leak.IsJobTypeValid());
            var burst = new JobTypeAdmin.JobType("BURST" + Tag, co) { Desc = "Burst", Status = true, ListOrder = 8 };
            Assert.Equal("", burst.SaveNew());

            int leakID = JobTypeAdmin.JobType.GetJobTypeID("LEAK" + Tag, co);
            Assert.Equal(0, JobTypeAdmin.JobType.GetJobTypeID("NONE" + Tag, co));
            Assert.True(JobTypeAdmin.JobType.IsMaterialSpend("LEAK" + Tag, co));
            Assert.False(JobTypeAdmin.JobType.IsMaterialSpend("BURST" + Tag, co));
            Assert.Equal(group.Group.ID, JobTypeAdmin.JobTypeGroup.GetGroupIDByJobTypeID(leakID));
            Assert.Equal("ROOF" + Tag, JobTypeAdmin.JobTypeGroup.GetGroupByJobTypeID(leakID));
            Assert.Equal(10, JobTypeAdmin.GetNextListOrder(Enums.JobTypeAdminObject.JobType, co));
            Assert.Equal(new[] { "", ("LEAK" + Tag).ToUpper(), ("BURST" + Tag).ToUpper() }, JobTypeAdmin.JobType.GetJobTypesForDDL(co).Select(i => i.Text));

            var loaded = new JobTypeAdmin.JobType(leakID, co);
            Assert.Equal("", loaded.LoadJobType());
            loaded.Desc = "Leaking pipe";
            loaded.Status = false;
            Assert.Equal("", loaded.Save());
            var admin = new JobTypeAdmin();
            admin.SetSorts("ListOrder", "DESC");
            Assert.Equal(new[] { ("BURST" + Tag).ToUpper() }, admin.GetJobTypeData(co, true).DefaultView.ToTable().Rows.Cast<DataRow>().Select(r => r["Code"].ToString()));
            Assert.Equal("Leaking pipe", admin.GetJobTypeData(co, null).Rows.Cast<DataRow>().Single(r => (int)r["ID"] == leakID)["Description"]);

            string err = JobTypeAS.GetJobTypeID("NONE" + Tag, co, ref leakID);
            Assert.Equal("Error. Could not resolve Job Type code.", err);
        }

        [Fact]
        public void ADM1_TradesGroupJobTypeGroups()
        {
            var groups = new JobTypeGroupDS(1, null);
            int g1 = groups.SaveJobTypeGroup(0, "GLAZ" + Tag, true, false, 900, "Glazing", 29, 1).ID;
            int g2 = groups.SaveJobTypeGroup(0, "LOCK" + Tag, true, false, 901, "Locks", 29, 1).ID;
            var ds = new TradeDS(1, null);
            MenuEHATrade trade = ds.AddNewTrade("Glass " + Tag, new List<int> { g1 });
            Assert.False(ds.CheckTradeNameUnique("Glass " + Tag, null));
            Assert.True(ds.CheckTradeNameUnique("Glass " + Tag, trade.ID));
            Assert.False(ds.CheckJobTypeGroupUnallocated(g1, null));
            Assert.True(ds.CheckJobTypeGroupUnallocated(g1, trade.ID));
            ds.UpdateTrade(trade.ID, "Glass and locks " + Tag, true, new List<int> { g2 });
            TradeDTO dto = ds.GetTradeByID(trade.ID);
            Assert.Equal("Glass and locks " + Tag, dto.Trade.Name);
            Assert.Equal(new[] { "LOCK" + Tag }, dto.JobTypeGroups.Select(k => k.Value));
            Assert.Contains(ds.GetActiveTradesForDDL(true), k => k.Key == trade.ID);
            Assert.Contains(ds.GetActiveJobTypeGroupsForDDL(false), k => k.Key == g1);
        }
    
        // ---- ADM-4 ETA matrix and ETA lookup

        /// <summary>Two job-type groups with a job type each, operated by a new client, in company co</summary>
        static (int G1, int G2, int Client) EtaSetup(int co, string t)
        {
            int g1 = Id($"INSERT INTO menujobtypegroup (code, listorder, status, insertedbyid, inserteddate, companyid) VALUES ('G1{t}', 1, true, 1, now(), {co})");
            int g2 = Id($"INSERT INTO menujobtypegroup (code, listorder, status, insertedbyid, inserteddate, companyid) VALUES ('G2{t}', 2, true, 1, now(), {co})");
            int client = NewClient("Client ETA " + t);
            foreach (int g in new[] { g1, g2 })
            {
                int jt = Id($"INSERT INTO menuehajobtype (code, status, listorder, jobtypegroupid, companyid) VALUES ('JT{g}', 1, 1, {g}, {co})");
                Sql($"INSERT INTO clientcompanyjobtype (clientcompanyid, jobtypeid, insertedbyid, inserteddate, companyid) VALUES ({client}, {jt}, 1, now(), {co})");
            }
            return (g1, g2, client);
        }

        [Fact]
        public void ADM4_EtaDSKeepsTheMatrixAndETAASLooksItUp()
        {
            var p = Place.Value;
            int co = Co + 2, zone2 = p.Zone2;
            var (g1, g2, client) = EtaSetup(co, Tag);
            var ds = new ETA_DS(1, null);
            ds.UpdateETA(co, "G1" + Tag, p.Zone, 45, 1);
            ds.UpdateETA(co, "G1" + Tag, p.Zone, 50, 1);

            var data = ds.GetETAAdminData(p.State, co, client).ToList();
            Assert.Equal(50, data.Single(d => !d.ETANotSet).ETA);
            Assert.Equal(new[] { (g1, zone2), (g2, p.Zone), (g2, zone2) }, data.Where(d => d.ETANotSet).Select(d => (d.JobTypeGroupID, d.ZoneID)).OrderBy(x => x));
            Assert.Equal(2, ds.GetETAsForJQGrid(1, 10, "Code", "asc", p.State, co, client, 1).records);
            Assert.Equal(p.Zone, ds.GetETAsForJQGrid(2, 1, "Zone", "desc", p.State, co, client, 1).rows.Single().id);

            // the missing cells are added and take the new value as well
            ds.UpdateETAAll(co, p.State, client, 60, 1, null);
            Assert.Equal(new[] { 60, 60, 60, 60 }, ds.GetETAAdminData(p.State, co, client).Select(d => d.ETA).OrderBy(e => e));

            int eta = 0;
            Assert.Equal("", ETAAS.GetETA(p.Sub1, "JT" + g2, co, ref eta));
            Assert.Equal(60, eta);
            Assert.StartsWith("Warning", ETAAS.GetETA(p.Sub2, "JT" + g2, co, ref eta));
            Assert.Equal("Error. Could not resolve Job Type code.", ETAAS.GetETA(p.Sub1, "NONE" + Tag, co, ref eta));
        }

        [Fact]
        public void ADM4_OldETAAdminPivotsAndUpdatesTheMatrix()
        {
            int co = Co + 3, state = Place.Value.State, zone = Place.Value.Zone;
            var (g1, g2, _) = EtaSetup(co, Tag + "o");
            Assert.Equal("", ETAAdmin.UpdateETA(zone, "G1" + Tag + "o", 30, 1, co));
            Assert.Equal("Error. Could not resolve Trade column.", ETAAdmin.UpdateETA(zone, "NONE" + Tag, 30, 1, co));
            Assert.Equal("", ETAAdmin.UpdateETA(zone, "G1" + Tag + "o", 35, 1, co));

            DataTable pivot = ETAAdmin.GetETAData(true, co, state);
            Assert.Equal(new[] { "ID", "Zone", "State", "G1" + Tag + "o" }, pivot.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("35", pivot.Select($"ID = '{zone}'").Single()["G1" + Tag + "o"]);
            Assert.Equal(ETAAdmin.NullETAValue, pivot.Select($"ID <> '{zone}'").First()["G1" + Tag + "o"]);

            // every zone of the state gets the value, missing cells are added
            Assert.Equal("", ETAAdmin.UpdateAll(40, 1, co, state));
            Assert.All(ETAAdmin.GetETAData(false, co, state).Rows.Cast<DataRow>(), r => Assert.Equal(40, r["ETA"]));
            int eta = 0;
            Assert.Equal("No ETA set for this Zone and Trade", ETAAdmin.GetETAValue(g2, zone, ref eta));
        }
    
        // ---- ADM-3 completion codes and recommendations

        [Fact]
        public void ADM3_CompletionCodesAreSavedWithTheirClientRules()
        {
            int c1 = NewClient("Client CC1 " + Tag), c2 = NewClient("Client CC2 " + Tag);
            var ds = new CompletionCodeDS(1, null);
            EHAJobCompletionCode fixedCode = ds.SaveCompletionCode(0, true, "FIX" + Tag, "Fixed", 10, c1, new List<int> { c1 }, null, null);
            EHAJobCompletionCode quoted = ds.SaveCompletionCode(0, false, "QUO" + Tag, "Quoted", 20, null, null, new List<int> { c2 }, new List<int> { c1, c2 });
            var readQuoted = ds.GetCompletionCode(quoted.ID);
            Assert.False(((EHAJobCompletionCodeDTO)readQuoted.Data["CompletionCode"]).Status);
            Assert.Equal(new[] { c2 }, (List<int>)readQuoted.Data["HideInAppClients"]);
            Assert.Equal(new[] { c1, c2 }, ((List<int>)readQuoted.Data["HideInServiceDeliveryPortalClients"]).OrderBy(c => c));
            Assert.Throws<Exception>(() => ds.SaveCompletionCode(0, true, "FIX" + Tag, "Again", 30, null, null, null, null));
            Assert.Throws<Exception>(() => ds.SaveCompletionCode(quoted.ID, true, "FIX" + Tag, "Quoted", 20, null, null, null, null));
            Assert.True(ClientCompanyAS.IsCompletionCodeMaterialSpend("FIX" + Tag, c1));

            ds.SaveCompletionCode(fixedCode.ID, false, "FIX" + Tag, "Fixed on site", 10, c1, new List<int> { c2 }, new List<int> { c1, c2 }, null);
            var read = ds.GetCompletionCode(fixedCode.ID);
            var dto = (EHAJobCompletionCodeDTO)read.Data["CompletionCode"];
            Assert.Equal(("Fixed on site", false), (dto.Description, dto.Status));
            Assert.Equal(new[] { c2 }, (List<int>)read.Data["MaterialClients"]);
            Assert.Equal(new[] { c1, c2 }, ((List<int>)read.Data["HideInAppClients"]).OrderBy(c => c));
            Assert.Equal(1, Convert.ToInt32(Sql($"SELECT count(*) FROM ehacompletionclientcompany WHERE jc_codeid = {fixedCode.ID} AND clientcompanyid = {c2}")));
            Assert.False(ClientCompanyAS.IsCompletionCodeMaterialSpend("FIX" + Tag, c1));
            Assert.False(ds.GetCompletionCode(-1).Status);

            var grid = ds.GetCompletionCodeListForJQGrid(1, 2, "ID", "desc", 0);
            Assert.Contains(grid.rows, r => r.id == fixedCode.ID && r.cell[4] == "Client CC1 " + Tag);
            Assert.DoesNotContain(ds.GetCompletionCodeListForJQGrid(1, 2, "ID", "desc", 1).rows, r => r.id == fixedCode.ID);
            Assert.Throws<ArgumentException>(() => ds.GetCompletionCodeListForJQGrid(1, 2, "NoSuchColumn", "asc", 1));
        }

        [Fact]
        public void ADM3_OldRecommendationAdminSavesAndLists()
        {
            int co = Co + 4, client = NewClient("Client Rec " + Tag);
            Assert.Equal(10, RecommendationAdmin.GetNextListOrder(co));
            var gutter = new RecommendationAdmin.Recommendation(co) { Desc = "Clean gutters", Status = true, ListOrder = 10, InsertedByID = 1, IsRequired = true, ClientCompanyID = client, JC_Code = "FIX" };
            var roof = new RecommendationAdmin.Recommendation(co) { Desc = "Replace roof", Status = true, ListOrder = 14, InsertedByID = 1 };
            Assert.Equal("", gutter.SaveNew());
            Assert.Equal("", roof.SaveNew());
            Assert.Equal(20, RecommendationAdmin.GetNextListOrder(co));

            var admin = new RecommendationAdmin();
            admin.SetSorts("ListOrder", "DESC");
            var rows = admin.GetRecommendationData(co).DefaultView.ToTable().Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "Replace roof", "Clean gutters" }, rows.Select(r => r["Description"].ToString()));

            var loaded = new RecommendationAdmin.Recommendation((int)rows[1]["ID"], co);
            Assert.Equal("", loaded.LoadRecommendation());
            Assert.Equal((client, "FIX", true), (loaded.ClientCompanyID, loaded.JC_Code, loaded.IsRequired));
            loaded.Status = false;
            loaded.ClientCompanyID = 0;
            Assert.Equal("", loaded.Save());
            Assert.Equal("", loaded.LoadRecommendation());
            Assert.Equal((0, false), (loaded.ClientCompanyID, loaded.Status));
            Assert.Equal(20, RecommendationAdmin.GetNextListOrder(co));
        }
    
        // ---- ADM-7 system configuration

        [Fact]
        public void ADM7_DefaultsThroughDefaultsDSAndOldDefaultsData()
        {
            string item = "Test default " + Tag;
            int id = Convert.ToInt32(Sql($"INSERT INTO defaults (item, text, number, rowguid) VALUES ('{item}', 'hello', 12.5, newid()) RETURNING recordid"));
            Sql($"INSERT INTO defaults (item, text, rowguid) VALUES ('{item} two', 'other', newid())");
            var ds = new DefaultsDS(1, null);
            int hits = 0;
            Assert.Equal(id, ds.SearchDefaultByItem("default " + Tag, ref hits).RecordID);
            Assert.Equal(2, hits);
            Assert.Contains(ds.GetDefaultsForDDL(), k => k.Key == id && k.Value == id + " - " + item);
            var valid = ds.ValidateParams("7.25", "not a date");
            Assert.Equal(7.25m, valid[typeof(decimal?)]);
            Assert.False(valid.ContainsKey(typeof(DateTime?)));
            ds.SaveDefaultsParams(id, "changed", "t2", 7.25m, new DateTime(2031, 2, 3));
            Assert.Equal(("changed", "t2"), (ds.GetDefault(id).Text, ds.GetDefault(id).Text2));

            string err = null;
            Assert.Equal(7.25f, DefaultsData.GetNumberFromDefaults(item, ref err));
            Assert.Equal("changed", DefaultsData.GetTextFromDefaults(item, ref err));
            Assert.Equal(new DateTime(2031, 2, 3), DefaultsData.GetDateFromDefaults(item, ref err));
            DefaultsData.SaveNumberToDefaults(item, 9f);
            Assert.Equal(9f, DefaultsData.GetNumberFromDefaults(item, ref err));
            Assert.Equal("changed", DefaultsData.GetTextFromDefaultsByRecordID(id));
            DefaultsData.GetNumberFromDefaults("Missing " + Tag, ref err);
            Assert.Equal("Defaults table error : Could not find item : 'Missing " + Tag + "' in Defaults table.", err);
            DefaultsData.GetDateFromDefaults(item + " two", ref err);
            Assert.Contains("Dates value not set", err);
        }

        [Fact]
        public void ADM7_AppSettingsAndMenus()
        {
            int set1 = Id($"INSERT INTO applicationsetting (mnemonic, description, setting) VALUES ('TEST_{Tag}_A', 'a', '1')", true);
            Id($"INSERT INTO applicationsetting (mnemonic, description, setting) VALUES ('TEST_{Tag}_B', 'b', '2')", true);
            var apps = new AppSettingDS(1, null);
            int hits = 0;
            Assert.Equal(set1, apps.SearchAppSettingByMnemonic("TEST_" + Tag, ref hits).ID);
            Assert.Equal(2, hits);
            apps.SaveAppSettingsParams(set1, "changed", "5", "{}");
            Assert.Equal(("changed", "5", "{}"), (apps.GetAppSetting(set1).Description, apps.GetAppSetting(set1).Setting, apps.GetAppSetting(set1).SettingPayload));
            Assert.Contains(apps.GetAppSettingsForDDL(true), k => k.Key == set1);

            int user = Co, perm = 900000 + new Random().Next(90000);
            int header = Id($"INSERT INTO menuehamenuheader (name, status, listorder) VALUES ('Admin {Tag}', true, 1)");
            int open = Id($"INSERT INTO menuehamenuitem (headerid, name, status, listorder, link, menuitemtypeid, isdefault, onlyshowonpages, nevershowinsubmenu) VALUES ({header}, 'Jobs', true, 1, 'jobs.aspx', 1, true, 'a.aspx,b.aspx', false)");
            int locked = Id($"INSERT INTO menuehamenuitem (headerid, name, status, listorder, link, permissionid, menuitemtypeid, isdefault, nevershowinsubmenu) VALUES ({header}, 'Users', true, 2, 'users.aspx', {perm}, 1, false, true)");
            var menus = new MainMenuDS(1, null);
            Assert.Contains(menus.GetMenuHeadersForDDL(true), k => k.Key == header);
            Assert.Equal(new[] { "", "Jobs", "Users" }, menus.GetMenuOptionsForDDL(header, true).Select(k => k.Value));
            menus.SaveMenuOptionParams(locked, header, "Users and roles", true, 3, "users.aspx", (Enums.UserPermissions)perm, 1, false, null, true);
            Assert.Equal("Users and roles", menus.GetMenuOption(locked).Name);

            Func<IEnumerable<string>> mine = () => MainMenu.GetMainMenu(user).Items.Where(i => i.HeaderID == header).Select(i => i.Name);
            Assert.Equal(new[] { "Jobs" }, mine());
            Assert.True(MainMenu.GetMainMenu(user).Items.Single(i => i.ID == open).ShowOnThisPage("b.aspx"));
            Sql($"INSERT INTO ehauserpermission (userid, permissiondetailid) VALUES ({user}, {perm})");
            Assert.Equal(new[] { "Jobs", "Users and roles" }, mine());

            int scope = Id($"INSERT INTO menuehascopetype (name, status, listorder, pricetypeid) VALUES ('Scope {Tag}', true, 1, 2)");
            int retired = Id($"INSERT INTO menuehascopetype (name, status, listorder, pricetypeid) VALUES ('Old scope {Tag}', false, 2, 1)");
            var scopes = JobImmutables.ScopeType.GetScopeTypesForDDL(true);
            Assert.Contains(scopes, i => i.Value == scope.ToString() && i.Text == "Scope " + Tag);
            Assert.DoesNotContain(scopes, i => i.Value == retired.ToString());
            Assert.Equal(2, (int)JobImmutables.ScopeType.GetSchedulePriceType(scope));
        }

        [Fact]
        public void ADM7_PublicHolidaysMoveTheBusinessDate()
        {
            int state = Place.Value.State, otherState = state + 100000;
            Sql($"INSERT INTO publicholiday (holidaydate, stateid, insertedby, inserteddate, name, rowguid) VALUES ('2030-01-07', {state}, 1, now(), 'Test day', newid())");
            Assert.True(PublicHolidayAS.IsDatePublicHoliday(new DateTime(2030, 1, 7, 10, 0, 0), state));
            Assert.False(PublicHolidayAS.IsDatePublicHoliday(new DateTime(2030, 1, 7, 10, 0, 0), otherState));
            Assert.Equal(new DateTime?[] { new DateTime(2030, 1, 7) }, PublicHoliday.GetPublicHolidays(new DateTime(2030, 1, 1), new DateTime(2030, 1, 31), state));
            // from a Friday, the weekend and the Monday holiday are skipped
            Assert.Equal(new DateTime(2030, 1, 9, 9, 0, 0), PublicHolidayAS.GetBusinessDate(new DateTime(2030, 1, 4, 9, 0, 0), 1, state));
            Assert.Equal(new DateTime(2030, 1, 8, 9, 0, 0), PublicHolidayAS.GetBusinessDate(new DateTime(2030, 1, 4, 9, 0, 0), 1, otherState));
            Assert.True(PublicHolidayAS.HasBusinessDatePassed(new DateTime(2020, 1, 1), 1, state));
            Assert.False(PublicHolidayAS.HasBusinessDatePassed(DateTime.Now, 3, state));
        }

        [Fact]
        public void ADM7_SalesChannelsAndVouchers()
        {
            int client = NewClient("Client Sales " + Tag), noUser = -Co;
            using (var uow = new UnitOfWorkMC())
            {
                var es = new MemberSourceES(uow);
                Assert.Empty(es.ValidateForSave("Web " + Tag, client, false));
                es.AddNew(client, "Web " + Tag, true, true, 5, true);
                uow.SaveAllChanges();
                Assert.True(es.AddNew(client, "Phone " + Tag, false, false, null, false).ListOrder > 5);
                uow.SaveAllChanges();
                Assert.Equal(new[] { "valDupeName" }, es.ValidateForSave("Web " + Tag, client, false).Keys);
                Assert.Equal(new[] { "valName" }, es.ValidateForSave(" ", client, false).Keys);
                var grid = es.GetMemberSourcesForJQGrid(1, 10, "Name", "desc", client, -1, noUser);
                Assert.Equal(new[] { "Web " + Tag, "Phone " + Tag }, grid.rows.Select(r => r.cell[1]));
                Assert.Equal("Client Sales " + Tag, grid.rows[0].cell[6]);
                Assert.Equal(new[] { "Web " + Tag }, es.GetMemberSourcesForJQGrid(1, 10, "Name", "asc", client, 1, noUser).rows.Select(r => r.cell[1]));
                Assert.Throws<ArgumentException>(() => es.GetMemberSourcesForJQGrid(1, 10, "Nope", "asc", client, 1, noUser));
                int channel = grid.rows[0].id;
                es.Update(channel, "Web shop " + Tag, 7, true, true, true);
                uow.SaveAllChanges();

                var vouchers = new DiscountVoucherCodeES(uow);
                Assert.Equal(new[] { "valDescription", "valType", "valValue", "valExpiryDate" },
                             vouchers.ValidateForSave("V1" + Tag, channel, "", 0, 0m, false, "31/13/2030", "").Keys);
                var v = vouchers.AddNew(client, channel, "V1" + Tag, "Ten off", 1, 10m, true, true, "2030-12-31", "23:59", 1);
                vouchers.AddNew(client, channel, "V2" + Tag, "Five off", 2, 5m, false, false, "2030-06-30", "12:00", 1);
                uow.SaveAllChanges();
                Assert.Equal(new[] { "valDupeDiscountVoucherName" }, vouchers.ValidateForSave("V1" + Tag, channel, "d", 1, 1m, false, "2030-01-01", "").Keys);
                vouchers.Update(v.ID, channel, "V1" + Tag, "Twelve off", 1, 12m, true, true, "2031-01-31", "10:00");
                uow.SaveAllChanges();
            }
            using (var uow = new UnitOfWorkMC())
            {
                var vgrid = new DiscountVoucherCodeES(uow).GetDiscountVouchersForJQGrid(1, 10, "Name", "asc", client, 1, noUser);
                Assert.Equal(new[] { ("V1" + Tag, "12.00", "%", "Web shop " + Tag) }, vgrid.rows.Select(r => (r.cell[1], r.cell[2], r.cell[3], r.cell[6])));
            }
        }

        [Fact]
        public void ADM7_SystemHealthAndTasks()
        {
            var ds = new SystemHealthDS(1, null);
            Assert.Equal("Advisory " + Tag, ds.SaveAdvisory(Enums.SystemHealthStatus.Warning, "Advisory " + Tag, " ").Description);
            Assert.Equal((4, null), (ds.GetAdvisory().StatusID, ds.GetAdvisory().OutageDesc));

            int sysA = Id($"INSERT INTO ehasystemhealth (name, statusid, checkedtimestamp, listorder) VALUES ('Pump {Tag}', 1, now(), 50)");
            int sysB = Id($"INSERT INTO ehasystemhealth (name, statusid, checkedtimestamp, listorder) VALUES ('Import {Tag}', 1, now(), 51)");
            var all = ds.GetSystemHealthDetails(true);
            var changed = ds.UpdateHealthAfterRun(all.Where(h => h.ID == sysA).ToList(), all.Where(h => h.ID == sysB).Select(h => { h.OutageDesc = "down"; return h; }).ToList());
            Assert.Equal(new[] { (sysA, 1), (sysB, 2) }, changed.Select(h => (h.ID, h.StatusID)));
            Assert.Equal("down", ds.GetSystemHealthDetailsDTO().SystemHealthDetails.Single(h => h.ID == sysB).OutageDesc);
            // EasyLink Refresh counts as offline when its last check is older than 7 minutes
            Sql("UPDATE ehasystemhealth SET checkedtimestamp = now() - interval '1 hour' WHERE id = 3");
            Assert.Equal(2, ds.GetSystemHealthDetails(false).Single(h => h.ID == 3).StatusID);
            Assert.NotEqual(Enums.SystemHealthStatus.Good, ConfigurationAS.GetOverallSystemHealthStatus());
            ds.UpdateHealthAfterRun(ds.GetSystemHealthDetails(true).Where(h => h.ID == sysB || h.ID == 3).ToList(), null);
            ds.SaveAdvisory(Enums.SystemHealthStatus.Good, null, null);

            int parent = Id($"INSERT INTO ehasystemtask (name, status, lastmodified, lastmodifiedbyid, ehapumpid, listorder, jobleveltask) VALUES ('Task {Tag}', true, now(), 1, 1, 1, false)");
            int child = Id($"INSERT INTO ehasystemtask (name, status, lastmodified, lastmodifiedbyid, ehapumpid, listorder, jobleveltask, parentid) VALUES ('Report {Tag}', true, now(), 1, 1, 2, false, {parent})");
            var tasks = new SystemTaskDS(1, null);
            Assert.Contains(tasks.GetSystemTasksForDDL(true), k => k.Key == child);
            Assert.DoesNotContain(tasks.GetSystemTasksForDDL(false), k => k.Key == child);
            tasks.SaveSystemtaskStatus(parent, false);
            Assert.False(tasks.GetSystemTask(parent).Status);
            Assert.Null(tasks.SaveSystemtaskStatus(-1, true));
        }
    
        // ---- ADM-2 client products, parts lists and their export

        static ClientProductSaveDTO Product(int client, int type, string code, decimal? price, decimal? cost, int? group = null, int? workType = null) =>
            new ClientProductSaveDTO { ClientCompanyID = client, ClientProductTypeID = type, ProductCode = code, Description = code + " desc", SalesPrice = price, CostPrice = cost, JobTypeGroupID = group, WorkTypeID = workType, Status = true };

        static string[] Errors(ClientProductSaveDTO dto) => dto.ParseToBaseJSON().ErrorMessages.Keys.OrderBy(k => k).ToArray();

        [Fact]
        public void ADM2_ClientProductsAreValidatedSavedListedAndExported()
        {
            int co = Co + 5, client = NewClient("CP " + Tag), noUser = -Co;
            var (g1, g2, _) = EtaSetup(co, Tag + "p");
            var ds = new ClientProductDS(noUser, null);
            var saved = ds.Save(Product(client, 1, "PART-" + Tag, 10m, 6m, g1), 1).ParseToBaseJSON();
            Assert.True(saved.Status);
            int partID = (int)saved.Data["ClientProductID"];
            var composite = Product(client, 2, "COMP-" + Tag, null, null, null, 2);
            (composite.ZeroPriceJob, composite.JobTypeID) = (true, 0);
            Assert.Empty(Errors(ds.Save(composite, 1)));
            int serviceClient = NewClient("NS " + Tag);
            ClientProductSaveDTO Named(int priceType)
            {
                var named = Product(serviceClient, 3, "SVC-" + Tag, 90m, 50m);
                (named.ExternalID, named.JobTypeID, named.HomeScheduledPriceTypeID) = ("SVC-" + Tag, JobTypeAdmin.JobType.GetJobTypeID("JT" + g1, co), priceType);
                return named;
            }
            Assert.Equal(new[] { "valHomeScheduledPriceType" }, Errors(ds.Save(Named(9), 1)));
            Assert.Empty(Errors(ds.Save(Named((int)Enums.HomeScheduledPriceType.FixedPrice), 1)));
            Assert.Equal("Fixed Price", ds.GetHomeScheduledPriceTypesForDDL(false)[0].Value);

            Assert.Equal(new[] { "valMissingCostPrice", "valMissingSalesPrice", "valProductCode" }, Errors(ds.Save(Product(client, 1, " ", null, null, g1), 1)));
            Assert.Equal(new[] { "valJobTypeGroup" }, Errors(ds.Save(Product(client, 1, "P2-" + Tag, 1m, 1m), 1)));
            Assert.Equal(new[] { "valWorkType" }, Errors(ds.Save(Product(client, 2, "P3-" + Tag, 1m, 1m, null, 9), 1)));
            var overriding = Product(client, 2, "P5-" + Tag, 1m, 1m, null, 2);
            overriding.JobTypeID = JobTypeAdmin.JobType.GetJobTypeID("JT" + g1, co);
            Assert.Equal(new[] { "valJobType" }, Errors(ds.Save(overriding, 1)));
            Assert.Equal(new[] { "valNoClientProductTypeID" }, Errors(ds.Save(Product(client, 9, "P4-" + Tag, 1m, 1m), 1)));
            Assert.Equal(new[] { "valSaveFatal" }, Errors(ds.Save(null, 1)));

            var edit = Product(client, 1, "PART-" + Tag, 12m, 7m, g1);
            edit.ClientProductID = partID;
            Assert.Empty(Errors(ds.Save(edit, 1)));
            var details = ds.GetClientProduct(partID);
            Assert.Equal(12m, details.ClientProductEntity.SalesPrice);

            int jt1 = JobTypeAdmin.JobType.GetJobTypeID("JT" + g1, co), jt2 = JobTypeAdmin.JobType.GetJobTypeID("JT" + g2, co);
            Assert.True(JobTypeAS.PartsListExists(jt1, client));
            Assert.False(JobTypeAS.PartsListExists(jt2, client));

            var grid = ds.GetClientProductsForGrid(1, 10, false, null, null, null, "ProductCode", "desc", client, 0, 1, noUser, 0);
            Assert.Equal(new[] { ("PART-" + Tag, "Approved Part", "G1" + Tag + "p"), ("COMP-" + Tag, "Composite Product", null) },
                         grid.SourceData.Select(d => (d.ProductCode, d.ClientProductType, d.JobTypeGroup)));
            Assert.Equal(new[] { "0", "1", "2", "3", "4" }, ds.GetProductTypesForDDL(true).Select(k => k.Key).Take(5));

            foreach (string name in new[] { "one", "two" })
            {
                var longNamed = Product(NewClient($"CP/{Tag} with a long client name {name}"), 2, "LONG-" + Tag, null, null, null, 2);
                longNamed.ZeroPriceJob = true;
                Assert.Empty(Errors(ds.Save(longNamed, 1)));
            }
            string filename = null;
            byte[] xlsx = new ClientProductDTS().GetExport(noUser, ref filename);
            Assert.Equal("ClientProductsExport.xlsx", filename);
            using (var pck = new OfficeOpenXml.ExcelPackage(new System.IO.MemoryStream(xlsx)))
            {
                Assert.Equal(2, pck.Workbook.Worksheets.Count(w => w.Name.StartsWith($"CP {Tag} with a long")));
                var ws = pck.Workbook.Worksheets["CP " + Tag];
                Assert.Equal(("Product Code", "Sales Price"), (ws.Cells[1, 2].Text, ws.Cells[1, 5].Text));
                Assert.Equal(new[] { ("PART-" + Tag, "Not Allowed"), ("COMP-" + Tag, "Allowed") }, new[] { 2, 3 }.Select(r => (ws.Cells[r, 2].Text, ws.Cells[r, 7].Text)));
            }
        }
    
        // ---- SUB-1 suburb categorisation

        static List<SuburbCategorisationItemContract> Cat(int type, int? category, bool reset = false) =>
            new List<SuburbCategorisationItemContract> { new SuburbCategorisationItemContract { CategoryTypeID = type, CategoryID = category, ResetCategory = reset } };

        [Fact]
        public void SUB1_SuburbsAreCategorisedOneByOneAndByRangeAndExported()
        {
            int state = NewState("Cat State " + Tag);
            int[] subs = new[] { "1001", "1002", "1003" }.Select((pc, i) => NewSuburb(state, $"Town{i} {Tag}", pc)).ToArray();
            int type = Id($"INSERT INTO menudaldefensuburbcategorytype (name, userassignable, status, listorder, updatedbyid, updateddate, showincategorisation, usesearchcontrol, allocationadminfilter, allocationexportgroup, kpifilter) VALUES ('Region {Tag}', true, true, 1, 1, now(), true, false, false, false, false)");
            var types = new SuburbCategoryTypeDS(1, null);
            Assert.False(types.ValidateDisplaySettings(true, null));
            Assert.True(types.ValidateDisplaySettings(true, 120));
            int area = types.AddNewSuburbCategoryType("Area " + Tag, true, false, null, false, false, false, false).ID;
            Assert.False(types.CheckSuburbCategoryTypeNameExists("Area " + Tag, area));
            Assert.True(types.CheckSuburbCategoryTypeNameExists("Area " + Tag, null));
            types.UpdateSuburbCategoryType(area, "Areas " + Tag, true, true, 100, false, false, false, false, false, 5);
            Assert.Equal(("Areas " + Tag, false, 100), (types.GetSuburbCategoryType(area).Name, types.GetSuburbCategoryType(area).Status, types.GetSuburbCategoryType(area).DisplayColumnWidth));
            var ds = new SuburbCategorisationDS(1, null);

            Assert.True(ds.ValidateCategory(" ", type, null).NameIsMissing);
            Assert.True(ds.ValidateCategory(new string('x', 31), type, null).NameIsTooLong);
            int metro = ds.AddNewCategory(type, "Metro " + Tag).ID, rural = ds.AddNewCategory(type, "Rural " + Tag).ID;
            Assert.True(ds.ValidateCategory("Metro " + Tag, type, null).NameIsDuplicated);
            Assert.True(ds.ValidateCategory("Metro " + Tag, type, metro).IsValid);
            ds.UpdateCategory(rural, type, "Country " + Tag);

            Assert.True(ds.AddAreaOfInterest(state));
            Assert.False(ds.AddAreaOfInterest(state));
            Assert.Contains(ds.GetAreasOfInterest().StateList, st => st.ID == state);

            var states = new List<int> { state };
            Assert.True(ds.ApplyCategoriesToSuburbRange("1001-1002", states, Cat(type, metro)));
            Assert.True(ds.ApplyCategoriesToSuburb(subs[2], Cat(type, rural)));
            var grid = ds.GetSuburbCategorisationForGrid(1, 10, "Name", "asc", true, null, null, "category:Metro " + Tag, states);
            Assert.Equal(new[] { subs[0], subs[1] }, grid.PageSuburbData.Select(x => x.ID));
            Assert.Equal("Metro " + Tag, grid.PageLookupSuburbCategories[Tuple.Create(type, subs[1])]);
            Assert.Equal(3, ds.GetSuburbCategorisationForGrid(1, 10, "Postcode", "desc", false, null, null, null, states).RecordCount);
            Assert.Equal(new[] { "Country " + Tag }, ds.GetSuburbCategoryData(subs[2]).Categories.Select(c => c.CategoryName));
            Assert.Equal(2, ds.DeleteSuburbCategory(metro));

            string filename = "suburbs.xlsx";
            var dts = new SuburbCategorisationDTS();
            byte[] xlsx = dts.GenerateTransformAsExcel(dts.CreateSearchBasedParameterObject("1001-1003", 1, ref filename));
            using (var pck = new OfficeOpenXml.ExcelPackage(new System.IO.MemoryStream(xlsx)))
            {
                var ws = pck.Workbook.Worksheets["Cat State " + Tag];
                Assert.Equal(new[] { ("Town0 " + Tag, "1001"), ("Town1 " + Tag, "1002"), ("Town2 " + Tag, "1003") }, new[] { 2, 3, 4 }.Select(r => (ws.Cells[r, 1].Text, ws.Cells[r, 2].Text)));
            }

            ds.ApplyCategoriesToSuburbRange("1001,1002", states, Cat(type, null, true));
            Assert.Equal(0, ds.DeleteSuburbCategory(metro));
            Assert.True(ds.DeleteAreaOfInterest(state));
            Assert.False(ds.DeleteAreaOfInterest(state));
        }
    
        // ---- SUB-2 client coverage suburbs

        [Fact]
        public void SUB2_ClientCoverageSuburbsAreAddedDatedAndRemoved()
        {
            int state = NewState("Cover State " + Tag);
            int client = NewClient("Client Cover " + Tag), noUser = -Co;
            int north = NewSuburb(state, $"Cover{Tag} North", "5001"), late = NewSuburb(state, "Late" + Tag, "5003");
            NewSuburb(state, $"Cover{Tag} South", "5002");
            string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            var ds = new ClientSuburbDS(noUser, null);

            Assert.True(ds.AddNewClientSuburbs(client, "Cover" + Tag, "not a date").InvalidDate);
            Assert.Equal(2, ds.AddNewClientSuburbs(client, "Cover" + Tag, yesterday).AddedNew);
            Assert.Equal(2, ds.AddNewClientSuburbs(client, "Cover" + Tag, yesterday).SkippedNew);
            Assert.Equal(1, ds.AddNewClientSuburb(client, late, tomorrow).AddedNew);
            Assert.True(EHAProductConfigurationAS.IsSuburbCovered(client, north));
            Assert.False(EHAProductConfigurationAS.IsSuburbCovered(client, late));

            var found = EasyBuildAS.FindSuburbsAndCheck(client, new List<EasyLinkKVP<string, string>> {
                new EasyLinkKVP<string, string> { Key = "Cover" + Tag + " South", Value = "5002" },
                new EasyLinkKVP<string, string> { Key = "Late" + Tag, Value = "5003" },
                new EasyLinkKVP<string, string> { Key = "Nowhere" + Tag, Value = "5003" } });
            Assert.Equal(new[] { (true, true), (true, false), (false, false) }, found.Values.Select(f => (f.Found, f.Covered)));
            Assert.True(EasyBuildAS.FindSuburbsAndCheckHandlingDuplicates(client, new List<EasyLinkKVP<string, string>> { new EasyLinkKVP<string, string> { Key = "Cover" + Tag + " North", Value = "5001" } }).Single().Value.Covered);

            var grid = ds.GetClientSuburbListForGrid(1, 10, "SuburbName", "asc", true, null, null, "Cover" + Tag, client);
            Assert.Equal(new[] { ("Cover" + Tag + " North", "Cover State " + Tag), ("Cover" + Tag + " South", "Cover State " + Tag) }, grid.DisplayPage.Select(d => (d.SuburbName, d.StateName)));
            int lateID = ds.GetClientSuburbListForGrid(1, 10, "SuburbName", "asc", true, null, null, "Late" + Tag, client).DisplayPage.Single().ID;
            Assert.Equal(late, ds.GetClientSuburbByID(lateID).SuburbData.SuburbID);

            Assert.True(ds.UpdateClientSuburbs(null, client, "Late" + Tag, "x").InvalidDate);
            ds.UpdateClientSuburbs(null, client, "Late" + Tag, yesterday);
            Assert.True(EHAProductConfigurationAS.IsSuburbCovered(client, late));
            int otherClient = NewClient("Client Cover2 " + Tag);
            var otherUser = new ClientSuburbDS(Id($"INSERT INTO users (userid, firstname, status, imageclearedforrelease, clientcompanyid) VALUES ('cover{Tag}', 'Cleo', true, false, {otherClient})"), null);
            Assert.Throws<EasyLinkAuthenticationException>(() => otherUser.GetClientSuburbListForGrid(1, 10, "SuburbName", "asc", false, null, null, null, client));
            Assert.Throws<EasyLinkAuthenticationException>(() => otherUser.DeleteClientSuburbs(lateID, otherClient, null));
            ds.DeleteClientSuburbs(null, client, "Cover" + Tag);
            ds.DeleteClientSuburbs(lateID, client, null);
            Assert.Equal(0, ds.GetClientSuburbListForGrid(1, 10, "SuburbName", "asc", false, null, null, null, client).RecordCount);
        }
    
        // ---- ADM-5 call-script authoring and the script launcher

        [Fact]
        public void ADM5_ScriptsAreSavedListedAndLaunched()
        {
            int client = NewClient("Client Script " + Tag), other = NewClient("Client Script2 " + Tag);
            var ds = new ScriptDS(1, null);
            int triage = (int)ds.SaveScript(0, client, null, 8, true, false, "Triage " + Tag, 1, true).Data["ScriptID"];
            int create = (int)ds.SaveScript(0, client, null, 1, true, true, "Create " + Tag, 1, false).Data["ScriptID"];
            ds.SaveScript(create, client, null, 1, false, true, "Create job " + Tag, 1, false);
            Assert.Throws<Exception>(() => ds.SaveScript(int.MaxValue, client, null, 1, true, true, "x", 1, false));

            var script = (EHAScriptWorkflowDTO)ds.GetScript(create).Data["Script"];
            Assert.Equal(("Create job " + Tag, false, true), (script.Title, script.Status, script.RequiresAJob));
            Assert.False(ds.GetScript(-1).Status);
            Assert.False((bool)ds.CheckAllowRequiresJob(client).Data["Allowed"]);
            Assert.True((bool)ds.CheckAllowRequiresJob(other).Data["Allowed"]);
            Assert.True(EHAProductConfigurationAS.IsClientSetupForTriage(client));
            var grid = ds.GetScriptListForJQGrid(1, 10, "ID", "asc", client, 0, 0, 1, 1, Enums.UserMode.Normal);
            Assert.Equal(new[] { triage }, grid.rows.Select(r => r.id));
            Assert.Equal(2, ds.GetScriptListForJQGrid(1, 10, "Title", "desc", client, 0, 0, 2, 1, Enums.UserMode.Normal).records);
            Assert.Throws<ArgumentException>(() => ds.GetScriptListForJQGrid(1, 10, "NoSuchColumn", "asc", client, 0, 0, 2, 1, Enums.UserMode.Normal));

            Assert.Equal(new[] { "", "Triage " + Tag }, ScriptWorkflow.GetWorkflowsForDDL(client, false).Select(i => i.Text));
            Workflow wf = null;
            Assert.True(ScriptWorkflow.IsClientScriptEvent(null, JobEvents.Triage, client, ref wf));
            Assert.Equal((triage, ScriptMode.JobLess), (wf.ID, wf.Mode));
            Assert.False(ScriptWorkflow.IsClientScriptEvent(null, JobEvents.Triage, other, ref wf));

            int product = 7;
            foreach (var (desc, prod) in new[] { ("Leak", "NULL"), ("Power out", "NULL"), ("Gold only", product.ToString()) })
                Sql($"INSERT INTO ehascriptlauncher (clientcompanyid, workflowid, problemdescription, status, listorder, insertedbyid, inserteddate, clientproductid) VALUES ({client}, {triage}, '{desc} {Tag}', true, 1, 1, now(), {prod})");
            DataTable ui = new ScriptLauncherDS(1, null).GetScriptLauncherForUI(client, product);
            Assert.Equal(new object[] { triage, "Leak " + Tag, triage, "Power out " + Tag, triage, "Gold only " + Tag }, ui.Rows[0].ItemArray.Take(6));
            // the launcher admin grid lists the launchers of JALVIREN's clients
            Assert.Empty(ds.GetScriptLauncherGridSource(true, client));
            Sql($"INSERT INTO clientcompanyinternalcompany (clientcompanyid, companyid, insertedbyid, inserteddate) VALUES ({client}, 29, 1, now())");
            Assert.Equal(new[] { ("Leak " + Tag, "Client Script " + Tag, "Triage " + Tag) }, ds.GetScriptLauncherGridSource(true, client).Where(l => l.ProblemDescription.StartsWith("Leak")).Select(l => (l.ProblemDescription, l.ClientCompanyName, l.Workflow)));
        }

        static WorkflowStep Step(string title, Action<WorkflowStep> set = null)
        {
            var step = new WorkflowStep { Title = title, Text = title + " text", dtResponseItems = ScriptWorkflow.GetResponseItems(0) };
            set?.Invoke(step);
            return step;
        }

        [Fact]
        public void ADM5_OldScriptWorkflowEditsTheNodeTree()
        {
            int client = NewClient("Client Tree " + Tag);
            var wf = new Workflow { Title = "Tree " + Tag, Status = true, InsertedByID = 1, JobEvent = JobEvents.Create, ClientID = client, RequiresJob = true };
            Assert.Equal("", wf.SaveNew());
            var admin = new ScriptWorkflow();
            admin.SetSorts("ID", "DESC");
            wf = new Workflow((int)admin.GetScriptData().DefaultView.ToTable().Select($"Title = 'Tree {Tag}'").Single()["ID"]);

            int root = Step("Ask", s => { s.IsDecision = true; s.DecisionLeftText = "Yes"; s.DecisionRightText = "No"; }).SaveNew(1);
            int yes = Step("Which room", s =>
            {
                s.IsQuestion = true; s.Question = "Where?";
                var item = s.dtResponseItems.NewRow();
                item["Description"] = "Kitchen"; item["EnableTextEntry"] = false; item["ListOrder"] = 1; item["Status"] = true; item["InsertedByID"] = 1;
                s.dtResponseItems.Rows.Add(item);
            }).SaveNew(1);
            int no = Step("Allocate", s => { s.CompleteActionID = CompleteActionTypes.AllocateJob; s.CompleteActionParameter = "42"; }).SaveNew(1);
            int below = Step("Below no").SaveNew(1);
            Assert.Equal("", WorkflowStep.UpdateNodeIDs(root, yes, no, 0));
            Assert.Equal("", WorkflowStep.UpdateNodeIDs(no, below, 0, 0));
            wf.StartNode = root;
            Assert.Equal("", wf.SaveStartNode());
            Assert.Equal("", wf.Load());
            Assert.Equal((root, "Tree " + Tag, client, true), (wf.StartNode, wf.Title, wf.ClientID, wf.RequiresJob));
            Assert.Equal(new[] { yes, no, below }, wf.GetNodeIDTitleList(root).Rows.Cast<DataRow>().Select(r => (int)r["ID"]));

            var step = new WorkflowStep(root);
            step.Load();
            Assert.Equal((yes, no, "Yes", true), (step.LeftID, step.RightID, step.DecisionLeftText, step.IsDecision));
            var question = new WorkflowStep(yes);
            question.Load();
            Assert.Equal("Kitchen", question.dtResponseItems.Rows[0]["Description"]);
            question.dtResponseItems.Rows[0]["Description"] = "Bathroom";
            question.Question = "Which room?";
            Assert.Equal("", question.Save());
            question.Load();
            Assert.Equal(("Which room?", "Bathroom"), (question.Question, question.dtResponseItems.Rows[0]["Description"]));

            Assert.Equal("", WorkflowStep.UpdateNodeIDs(below, yes, 0, 0));
            var nav = new NavHelper(root);
            Assert.Equal("", nav.Load());
            Assert.Equal((1, 3), (nav.CurrentStep, nav.MaxStep));
            Assert.False(WorkflowStep.CheckOrphan(root, no));
            Assert.True(WorkflowStep.CheckOrphan(yes, no));
            Assert.Equal(new[] { 42 }, ScriptWorkflow.GetCompletionOptions(new List<int> { root, yes, no }, CompleteActionTypes.AllocateJob));
            Assert.Empty(ScriptWorkflow.GetCompletionOptions(new List<int> { root, yes }, CompleteActionTypes.AllocateJob));

            // deleting the "no" branch takes the step below it too; the question step linked from it stays
            Assert.Equal("", new WorkflowStep(no).Delete());
            step.Load();
            Assert.Equal((yes, 0), (step.LeftID, step.RightID));
            Assert.Equal(new[] { yes }, wf.GetNodeIDTitleList(root).Rows.Cast<DataRow>().Select(r => (int)r["ID"]));

            var actions = WorkflowCompletionAction.GetActionsForDDL(true, false).Select(i => i.Text).ToList();
            Assert.Contains("Do Nothing", actions);
            Assert.DoesNotContain("Allocate Job", actions);
        }
    }
}
