using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Drawing;
using System.Linq;
using System;
using EasyLinkBusiness.AdminData;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DTO.Account;
using EasyLinkBusiness.DTO.Email;
using EasyLinkBusiness.DTO.Job.SWMS;
using EasyLinkBusiness.DTO.Job.jalmeBex;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DomainObjectServices.Account;
using EasyLinkBusiness.DomainObjectServices.Admin;
using EasyLinkBusiness.DomainObjectServices.Config;
using EasyLinkBusiness.DomainObjectServices.Job;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.JobData;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.UserData;
using EasyLinkBusiness.Utilities;
using EasyLinkExternalInterfaces;
using EasyLinkGlobals;
using Xunit;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;
using App = EasyLinkGlobals.Enums.EHAApplication;
using Perm = EasyLinkGlobals.Enums.UserPermissions;

namespace EasyLinkBusiness.Tests
{
    /// <summary>
    /// Accounts, messaging and integration jobs (ACC-1..4, MSG-1..4, INT-1..3) against the PostgreSQL stand-in
    /// </summary>
    public class AccountMessagingTests
    {
        static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>A user with the salted SHA256 password the project's own AdminUser makes</summary>
        static Users NewUser(string password, int? clientCompanyID = null, string salt = null)
        {
            salt = salt ?? AdminUser.GetNewSalt();
            var user = new Users
            {
                UserID = Unique("u"), Password = AdminUser.HashPassword(salt, password), Salt = salt, FirstName = "Test",
                LastName = Unique("L"), Email = Unique("e") + "@example.com", Mobile = "0400000000", Status = true,
                ClientCompanyID = clientCompanyID, AddedDate = DateTime.Now
            };
            Save(user);
            return user;
        }

        static void Save(params object[] entities)
        {
            using (var uow = new UnitOfWorkMC())
            {
                foreach (object e in entities)
                    (typeof(EasyBuildCoreEntities).GetProperties().Any(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericArguments()[0] == e.GetType())
                        ? (System.Data.Entity.DbContext)uow.context<EasyBuildCoreEntities>() : uow.context<EasyLinkEntities>()).Set(e.GetType()).Add(e);
                uow.SaveAllChanges();
            }
        }

        static Users LoadUser(int id)
        {
            using (var uow = new UnitOfWorkMC())
                return uow.context<EasyLinkEntities>().Users.AsNoTracking().Single(u => u.ID == id);
        }

        // INT-3
        [Fact]
        public void LogError_SavesTheMessageAndNotesZeroAndUnknownIDs()
        {
            string text = Unique("err");
            EHAErrorLog zero, unknown;
            using (var uow = new UnitOfWorkMC())
            {
                var es = new ErrorLogES(uow);
                zero = es.LogError(text, App.EasyLink, 0, 0, 0, true);
                unknown = es.LogError(text, App.EasyLink, null, null, int.MaxValue);
                uow.SaveAllChanges();
            }
            Assert.Equal("Supplied JobID was 0. Supplied SessionID was 0. Supplied UserID was 0. " + text, zero.ErrorMessage);
            Assert.Null(zero.UserID);
            Assert.True(zero.AuthenticationError);
            Assert.Equal("Supplied JobID: " + int.MaxValue + " does not exist. " + text, unknown.ErrorMessage);
            Assert.Null(unknown.JobID);
        }

        [Fact]
        public void LogNetworkMessage_AndLoggingUtilities_WriteTheirRows()
        {
            string text = Unique("net");
            Users user = NewUser("pw");
            using (var uow = new UnitOfWorkMC())
            {
                new ErrorLogES(uow).LogNetworkMessage("Svc", "Method", true, text, user.ID, null, null);
                new ErrorLogES(uow).LogNetworkMessage("Svc", "Method", false, text, null, null, "agent");
                uow.SaveAllChanges();
            }
            Logging.LogException(new InvalidOperationException(text), user.ID);
            using (var uow = new UnitOfWorkMC())
            {
                var logs = uow.context<EasyLinkEntities>().EHANetworkLog.Where(l => l.MessageContent == text).OrderBy(l => l.ID).ToList();
                Assert.Equal(new[] { "IN", "OUT" }, logs.Select(l => l.Direction));
                Assert.Equal(new[] { "EasyLink Server Application", "agent" }, logs.Select(l => l.UserAgent));
                Assert.Contains(uow.context<EasyLinkEntities>().EHAErrorLog.Where(e => e.UserID == user.ID).ToList(), e => e.ErrorMessage.Contains(text));
            }
        }

        // ACC-1
        [Fact]
        public void ValidateLogin_AcceptsTheRightPasswordOnlyAndRecordsTheLogin()
        {
            Users user = NewUser("Correct#Horse9");
            NameValueCollection creds = null;
            Assert.False(LoginDetails.ValidateLogin(user.UserID, "wrong", ref creds));
            Assert.Null(LoadUser(user.ID).LastLoggedIn);
            Assert.True(LoginDetails.ValidateLogin(user.UserID, "Correct#Horse9", ref creds));
            Assert.Equal(user.ID.ToString(), creds["UserID"]);
            Assert.Equal("False", creds["Terms"]);
            Assert.NotNull(creds["Rating"]);
            Assert.NotNull(LoadUser(user.ID).LastLoggedIn);
            Assert.False(LoginDetails.ValidateLogin(Unique("nobody"), "x", ref creds));
        }

        [Fact]
        public void ValidateLogin_UpgradesAnUnsaltedSHA1PasswordToSaltedSHA256()
        {
            Users user = NewUser("x");
            string sha1 = string.Concat(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes("Old-Pass1")).Select(b => b.ToString("x2")));
            using (var uow = new UnitOfWorkMC())
            {
                var u = uow.context<EasyLinkEntities>().Users.Single(x => x.ID == user.ID);
                u.Password = sha1;
                u.Salt = null;
                uow.SaveAllChanges();
            }
            NameValueCollection creds = null;
            Assert.True(LoginDetails.ValidateLogin(user.UserID, "Old-Pass1", ref creds));
            Users upgraded = LoadUser(user.ID);
            Assert.Equal(AdminUser.HashPassword(upgraded.Salt, "Old-Pass1"), upgraded.Password);
            Assert.True(LoginDetails.ValidateLogin(user.UserID, "Old-Pass1", ref creds));
        }

        [Fact]
        public void ResetPasswordLinkAndAcceptTerms_GoThroughTheUserRow()
        {
            Users user = NewUser("pw");
            int id = 0; bool exists = false, hasEmail = false;
            AdminUser found = LoginDetails.GetValidUser(user.UserID, ref id, ref exists, ref hasEmail);
            Assert.True(exists && hasEmail);
            Assert.Equal(user.Email, found.Email);
            LoginDetails.GetValidUser(Unique("nobody"), ref id, ref exists, ref hasEmail);
            Assert.False(exists);
            Assert.Equal(0, id);

            string link = LoginDetails.GenerateResetPasswordLink(user.ID, "https://site/Login.aspx");
            Assert.StartsWith("https://site/Admin/ForgottenPassword.aspx?token=", link);
            int tokenUser = 0; DateTime expiry = DateTime.MinValue;
            Assert.True(LoginDetails.GetUserIDFromToken(link.Split('=')[1], ref tokenUser, ref expiry));
            Assert.Equal(user.ID, tokenUser);
            Assert.True(expiry > DateTime.Now);
            Assert.False(LoginDetails.GetUserIDFromToken("no-such-token", ref tokenUser, ref expiry));

            LoginDetails.UpdateAcceptTerms(user.ID);
            NameValueCollection creds = null;
            Assert.True(LoginDetails.ValidateLogin(user.UserID, "pw", ref creds));
            Assert.Equal("True", creds["Terms"]);
        }

        static void Grant(int userID, params int[] permissionDetailIDs) =>
            Save(permissionDetailIDs.Select(p => new EHAUserPermission { UserID = userID, PermissionDetailID = p }).ToArray());

        static void AgeTokens(int userID, int minutes)
        {
            using (var uow = new UnitOfWorkMC())
            {
                foreach (var t in uow.context<EasyLinkEntities>().EHAToken.Where(t => t.UserID == userID).ToList())
                    t.LastAccessed = t.LastAccessed.AddMinutes(-minutes);
                uow.SaveAllChanges();
            }
        }

        // ACC-2
        [Fact]
        public void CreateSession_GivesATokenThatAuthenticatesOnlyWithItsUserAndPermission()
        {
            Users user = NewUser("pw");
            Grant(user.ID, (int)Perm.ViewJobList);
            string token = Authentication.CreateSession(user.ID, App.EasyLink);
            int? session = null;
            Assert.True(Authentication.Authenticate(user.ID, token.ToUpper(), App.EasyLink, ref session));
            Assert.True(session > 0);
            Assert.True(Authentication.Authenticate(user.ID, token, Perm.ViewJobList, App.EasyLink, ref session));
            Assert.False(Authentication.Authenticate(user.ID, token, Perm.JobList, App.EasyLink, ref session));
            Assert.False(Authentication.Authenticate(user.ID, token, App.API, ref session));
            Assert.False(Authentication.Authenticate(user.ID + 100000, token, App.EasyLink, ref session));
            Assert.False(Authentication.Authenticate(user.ID, " ", App.EasyLink, ref session));
            Assert.Null(session);
            Assert.Equal(token, Authentication.CreateSessionIfRequired(user.ID, App.EasyLink));
            Assert.Equal(token, Authentication.GetAuthenticatedCurrentTokenObject(user.ID, token, App.EasyLink).Token);
            Assert.Null(Authentication.GetAuthenticatedCurrentTokenObject(user.ID, "other", App.EasyLink));
            Assert.Equal(DateTime.Today, UserAS.GetAllSystemsFirstLoginToday(user.ID)?.Date);
            Assert.Null(UserAS.GetAllSystemsFirstLoginToday(NewUser("pw").ID));
        }

        [Fact]
        public void OlderAndExpiredTokens_AreJudgedByEachAuthenticationRule()
        {
            Users user = NewUser("pw");
            Assert.Throws<EasyLinkGlobals.EasyLinkException>(() => Authentication.GetCurrentToken(user.ID, App.EasyLink));
            string first = Authentication.CreateSession(user.ID, App.EasyLink);
            AgeTokens(user.ID, 600);
            string second = Authentication.CreateSessionIfRequired(user.ID, App.EasyLink); // first is no longer fresh
            Assert.NotEqual(first, second);
            Assert.Equal(second, Authentication.GetCurrentToken(user.ID, App.EasyLink));
            int? session = null;
            Assert.False(Authentication.Authenticate(user.ID, first, App.EasyLink, ref session));
            Assert.True(Authentication.AuthenticateRelaxed(user.ID, first, App.EasyLink, ref session));

            AgeTokens(user.ID, 1000);
            var state = Enums.SessionTokenState.Active;
            Assert.False(Authentication.Authenticate(user.ID, second, App.EasyLink, ref session));
            Assert.False(Authentication.AuthenticateRelaxed(user.ID, first, App.EasyLink, ref session));
            Assert.True(Authentication.AuthenticateTimeless(user.ID, first, App.EasyLink, ref session));
            Assert.False(Authentication.AuthenticateTimeless(user.ID, first, Perm.ViewJobList, App.EasyLink, ref session));
            Assert.False(Authentication.AuthenticateCustomSessionLife(user.ID, second, App.EasyLink, 60, ref session, ref state));
            Assert.Equal(Enums.SessionTokenState.Expired, state);
            Assert.True(Authentication.AuthenticateCustomSessionLife(user.ID, second, App.EasyLink, 2000, ref session, ref state));
            Assert.False(Authentication.AuthenticateCustomSessionLife(user.ID, second, Perm.ViewJobList, App.EasyLink, 2000, ref session, ref state));
            Assert.Equal(Enums.SessionTokenState.PermissionDenied, state);
            Assert.False(Authentication.AuthenticateCustomSessionLife(user.ID, first, App.EasyLink, 2000, ref session, ref state));
            Assert.Equal(Enums.SessionTokenState.NoTokenFound, state);
        }

        [Fact]
        public void EasyBuildSSO_GivesTokensOnlyToUsersWithAnEmployeeAndReusesAFreshOne()
        {
            Users linked = NewUser("pw"), unlinked = NewUser("pw");
            var employee = new Employees { LoginName = linked.UserID };
            Save(employee);
            var ds = new UserDS(linked.ID, null);
            var sso = ds.GetEasyBuildUserAuthenticationData(linked.ID);
            Assert.Equal(employee.RecordID, sso.Key);
            Assert.True(Guid.TryParse(sso.Value, out _));
            var none = ds.GetEasyBuildUserAuthenticationData(unlinked.ID);
            Assert.Equal((0, ""), (none.Key, none.Value));

            using (var uow = new UnitOfWorkMC())
            {
                var es = new EntityServices.EasyBuild.SingleUseLoginTokenES(uow);
                var first = es.Add(employee.RecordID, 10);
                uow.SaveAllChanges();
                Assert.Equal(first.SingleUseLoginToken, es.Add(employee.RecordID, 10).SingleUseLoginToken);
            }
            Guid multi = Contracts.EasyBuildiPadWSContracts.SendCompletionDTO.GenerateNewToken(employee.RecordID);
            using (var uow = new UnitOfWorkMC())
                Assert.True(uow.context<EasyBuildCoreEntities>().MultipleUseAccessTokens.Single(t => t.MultipleUseAccessToken == multi).ExpiryDate > DateTime.Now);
        }

        static int NewClient(string name)
        {
            var c = new ClientCompany { Name = name, Status = true, rowguid = Guid.NewGuid() };
            Save(c);
            return c.ID;
        }

        // ACC-4
        [Fact]
        public void UserAdminPermissions_SaveGrantsAndRemovesWithAuditHistory()
        {
            Users admin = NewUser("pw"), user = NewUser("pw");
            Grant(user.ID, (int)Perm.JobList);
            Assert.Equal("", UserAdminPermissions.Save(Keys(Perm.ViewJobList, Perm.AnonymousManageUsers), Keys(Perm.JobList), admin.ID, user.ID));

            Assert.Equal(new[] { Perm.ViewJobList, Perm.AnonymousManageUsers }, UserAdminPermissions.GetUserPermissions(user.ID).OrderBy(p => p));
            Assert.Equal(new[] { Perm.AnonymousManageUsers }, UserAdminPermissions.GetUserPermissions(user.ID, Enums.UserPermissionHeaders.Administration));
            Assert.Equal(new[] { Perm.ViewJobList }, UserAdminPermissions.GetUserPermissions(user.ID, Keys(Perm.ViewJobList, Perm.JobList)));
            var all = UserAdminPermissions.GetAllUserPermissions(user.ID, Enums.UserMode.Normal);
            Assert.Equal(new[] { Perm.ViewJobList, Perm.AnonymousManageUsers }, all.Where(p => p.UserID == user.ID).Select(p => p.PermissionID).OrderBy(p => p));
            Assert.Contains(all, p => p.PermissionID == Perm.JobList && p.UserID == 0 && p.GroupID == Enums.UserPermissionHeaders.Jobs);
            Assert.True(UserAdminPermissions.UserHasPermission(user.ID, Perm.ViewJobList));
            Assert.False(UserAdminPermissions.UserHasPermission(user.ID, Perm.JobList));
            Assert.True(PermissionAS.IsUserSuperuser(user.ID));
            Assert.False(PermissionAS.IsUserSuperuser(admin.ID));
            Assert.True(PermissionAS.CheckUserPermission(user.ID, Perm.ViewJobList));

            var history = UserAdminPermissions.GetAuditHistory(user.ID, "Permission", "ASC", Enums.UserMode.Normal).DefaultView.ToTable();
            Assert.Equal(new[] { "Job List:Removed", "Manage Users:Added", "View Job List:Added" },
                history.Rows.Cast<System.Data.DataRow>().Select(r => r["Permission"] + ":" + r["Action"]));
            Assert.All(history.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal("Test " + admin.LastName, r["AlteredBy"].ToString()));
        }

        static System.Data.DataTable Keys(params Perm[] permissions)
        {
            var dt = Functions.CreateKeyList();
            foreach (var p in permissions)
                dt.Rows.Add((int)p);
            return dt;
        }

        [Fact]
        public void MainMenu_ShowsOnlyTheItemsTheUsersPermissionsAllow()
        {
            Users user = NewUser("pw");
            Grant(user.ID, (int)Perm.ViewFindAJob);
            var header = new MenuEHAMenuHeader { Name = Unique("menu"), Status = true, ListOrder = 1 };
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyLinkEntities>();
                ctx.MenuEHAMenuHeader.Add(header);
                uow.SaveAllChanges();
                ctx.MenuEHAMenuItem.Add(new MenuEHAMenuItem { HeaderID = header.ID, Name = "Find", Status = true, ListOrder = 2, Link = "find.aspx", PermissionID = (int)Perm.ViewFindAJob, OnlyShowOnPages = "a.aspx,b.aspx" });
                ctx.MenuEHAMenuItem.Add(new MenuEHAMenuItem { HeaderID = header.ID, Name = "Create", Status = true, ListOrder = 1, Link = "create.aspx", PermissionID = (int)Perm.ViewCreateJob });
                ctx.MenuEHAMenuItem.Add(new MenuEHAMenuItem { HeaderID = header.ID, Name = "Home", Status = true, ListOrder = 3, Link = "home.aspx" });
                uow.SaveAllChanges();
            }
            var menu = MainMenu.GetMainMenu(user.ID);
            Assert.Single(menu.Headers, h => h.ID == header.ID);
            var items = menu.Items.Where(i => i.HeaderID == header.ID).ToList();
            Assert.Equal(new[] { "Find", "Home" }, items.Select(i => i.Name));
            Assert.True(items[0].ShowOnThisPage("b.aspx"));
            Assert.Equal("_self", items[0].Target);
        }

        [Fact]
        public void UserScoping_VendorAndClientOfTheUserAndTheClientsTheyMaySee()
        {
            int own = NewClient(Unique("Own")), mapped = NewClient(Unique("Mapped")), lone = NewClient(Unique("Lone"));
            int vendor = new Random().Next(1000000, int.MaxValue);
            Users clientUser = NewUser("pw", own), loneUser = NewUser("pw", lone), vendorUser = NewUser("pw");
            using (var uow = new UnitOfWorkMC())
            {
                var ctx = uow.context<EasyLinkEntities>();
                ctx.EHAClientCompanyWorkTypeMap.Add(new EHAClientCompanyWorkTypeMap { EmergencyClientID = own, ScheduledClientID = mapped, InsertedByID = 1, InsertedDate = DateTime.Now });
                ctx.EHAVendorConfiguration.Add(new EHAVendorConfiguration { VendorID = vendor, InternalJALVIRENVendor = true });
                ctx.Users.Single(u => u.ID == vendorUser.ID).VendorID = vendor;
                uow.SaveAllChanges();
            }
            int v = -1, c = -1;
            Assert.True(PermissionAS.GetUserVendorClient(clientUser.ID, ref v, ref c));
            Assert.Equal((0, own), (v, c));
            Assert.False(PermissionAS.GetUserVendorClient(vendorUser.ID, ref v, ref c)); // internal vendor counts as none
            Assert.True(PermissionAS.CheckIfInternalJALVIRENVendor(vendor));
            Assert.Throws<NullReferenceException>(() => PermissionAS.GetUserVendorClient(int.MaxValue, ref v, ref c));

            Assert.Equal(new[] { mapped.ToString() }, ClientFilterData.ClientsForMember(clientUser.ID).Select(i => i.Value));
            Assert.Equal(new[] { lone.ToString() }, ClientFilterData.ClientsForMember(loneUser.ID).Select(i => i.Value));
            Assert.Equal(new[] { own.ToString() }, ClientFilterData.ClientsForAction(clientUser.ID).Select(i => i.Value));

            // an external contractor's user sees the clients it has prices with
            Users contractorUser = NewUser("pw");
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().Users.Single(u => u.ID == contractorUser.ID).VendorID = vendor + 1;
                uow.SaveAllChanges();
            }
            EmergencyJobTests.Sql("INSERT INTO vendorclientprice (vendorid, clientid) VALUES (@p0, @p1), (@p0, @p2)", vendor + 1, mapped, lone);
            Assert.Equal(new[] { mapped, lone }.OrderBy(i => i).Select(i => i.ToString()), ClientCompanyAS.GetJALVIRENClientListForDDL(contractorUser.ID, false).Select(k => k.Key));
        }

        /// <summary>A PNG of random pixels (incompressible: 600 x 600 is over UserDS's photo size limit)</summary>
        static byte[] Png(int size)
        {
            var rnd = new Random(1);
            using (var bmp = new Bitmap(size, size))
            {
                for (int x = 0; x < size; x++)
                    for (int y = 0; y < size; y++)
                        bmp.SetPixel(x, y, Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
                var ms = new System.IO.MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        // ACC-3
        [Fact]
        public void SaveAPIUser_CreatesAnAPIUserThatCanLogInAndEditsItWithPermissionHistory()
        {
            Users admin = NewUser("pw");
            int client = NewClient(Unique("Client"));
            string name = Unique("api").Substring(0, 13), password = "Str0ng!Passw0rd#2024";
            var ds = new UserDS(admin.ID, null);
            var created = ds.SaveAPIUser(null, true, name, "Api Caller Bot", client, "<b>feed</b>", 30, password, new List<int> { (int)Perm.Triage_Client01 }, false);
            Assert.True(created.Status, string.Join(",", created.ErrorMessages.Keys));
            int id = UserAS.GetUserIDByUsername(name).Value;
            NameValueCollection creds = null;
            Assert.True(LoginDetails.ValidateLogin(name, password, ref creds));

            var edited = ds.SaveAPIUser(id, true, name, "Api Bot", client, "feed", 45, "New!Str0ngPassw0rd#", new List<int> { (int)Perm.Triage_Synotia01 }, true);
            Assert.True(edited.Status, string.Join(",", edited.ErrorMessages.Keys));
            Assert.True(LoginDetails.ValidateLogin(name, "New!Str0ngPassw0rd#", ref creds));
            var dto = ds.GetAPIUser(id);
            var api = (APIUserDTO)dto.Data["APIUser"];
            Assert.Equal(("Api Bot", 45, "feed", client), (api.DisplayName, api.SessionLength, api.Description, api.ClientCompanyID));
            Assert.Equal(new[] { Perm.Triage_Synotia01 }, UserAdminPermissions.GetUserPermissions(id, Enums.UserPermissionHeaders.Triage));
            var history = ds.GetPermissionHistoryListForJQGrid(1, 10, "ID", "asc", id, (int)Enums.UserMode.API);
            Assert.Equal(new[] { "PermissionAdded", "PermissionRemoved" }, history.rows.Select(r => r.cell[3]).OrderBy(x => x));
            Assert.Equal("valNotAPIUser", ds.GetAPIUser(admin.ID).ErrorMessages.Keys.Single());
            Assert.Equal((int?)45, UserAS.GetAPIUserSessionLength(id));
            var grid = ds.GetUserListForJQGrid(1, 10, "ID", "asc", false, null, null, null, client.ToString(), "0", "1", (int)Enums.UserMode.API);
            Assert.Equal(new[] { name }, grid.rows.Select(r => r.cell[2]));
            grid = ds.GetUserListForJQGrid(1, 10, "ID", "asc", false, null, null, null, client.ToString(), "0", "", (int)Enums.UserMode.API);
            Assert.Equal(new[] { name }, grid.rows.Select(r => r.cell[2]));
            Assert.Null(UserAS.GetAPIUserSessionLength(admin.ID));
            Assert.Equal((id, (int?)client), (UserAS.GetIDClientIDForUsername(name).Key, UserAS.GetIDClientIDForUsername(name).Value));
        }

        [Theory]
        [InlineData("", "Api Bot", 30, "Str0ng!Passw0rd#2024", "valUsername")]
        [InlineData("abcdefghijklmnop", "Api Bot", 30, "Str0ng!Passw0rd#2024", "valLongUsername")]
        [InlineData("apiuser", "", 30, "Str0ng!Passw0rd#2024", "valDisplayName")]
        [InlineData("apiuser", "Api Bot", 0, "Str0ng!Passw0rd#2024", "valSessionLength")]
        [InlineData("apiuser", "Api Bot", 30, "password", "valRubbishPassword")]
        [InlineData(null, "Api Bot", 30, "Str0ng!Passw0rd#2024", "valDupeUsername")]
        [InlineData("apiuser", "Api Bot", 30, "Str0ng!Passw0rd#2024", "valClientCompany")]
        public void SaveAPIUser_RejectsWhatItsRulesForbid(string username, string display, int session, string password, string error)
        {
            Users admin = NewUser("pw");
            int client = error == "valClientCompany" ? int.MaxValue : NewClient(Unique("Client"));
            var result = new UserDS(admin.ID, null).SaveAPIUser(null, true, username ?? admin.UserID, display, client, "d", session, password, new List<int>(), false);
            Assert.False(result.Status);
            Assert.Equal(error, result.ErrorMessages.Keys.Single());
        }

        [Fact]
        public void UserPhoto_IsStoredShrunkWhenLargeAndDeletedWithItsReleaseSetting()
        {
            Users admin = NewUser("pw"), user = NewUser("pw");
            var ds = new UserDS(admin.ID, null);
            byte[] large = Png(600);
            Assert.False(ds.CheckIfUserPhotoAvailable(user.ID));
            int photoID = ds.SetUserPhoto(user.ID, large);
            Assert.Equal(photoID, ds.SetUserPhoto(user.ID, large));
            byte[] stored = ds.GetUserPhoto(user.ID).Photo;
            Assert.InRange(stored.Length, 1, 220160);
            Assert.True(ds.CheckIfUserPhotoAvailable(user.ID));

            Assert.True(ds.UpdateImageClearedForReleaseSetting(user.ID, true).ImageClearedForRelease);
            ds.DeleteUserPhoto(user.ID);
            Assert.False(ds.CheckIfUserPhotoAvailable(user.ID));
            Assert.False(LoadUser(user.ID).ImageClearedForRelease);
            Assert.Throws<Exception>(() => ds.UpdateImageClearedForReleaseSetting(int.MaxValue, true));
        }

        [Fact]
        public void UserES_UpdatesAvailabilityAndExternalIDAndRejectsAnUnknownUser()
        {
            Users admin = NewUser("pw"), user = NewUser("pw");
            using (var uow = new UnitOfWorkMC())
            {
                var es = new EntityServices.Account.UserES(uow);
                es.UpdateAvailability(null, user.ID, true, admin.ID);
                es.UpdateExternalID(null, user.ID, "EXT-1", admin.ID);
                Assert.Throws<EasyLinkException>(() => es.UpdateAvailability(null, int.MaxValue, true, admin.ID));
                uow.SaveAllChanges();
            }
            Users saved = LoadUser(user.ID);
            Assert.Equal((byte?)1, saved.Available);
            Assert.Equal(("EXT-1", (int?)admin.ID), (saved.ExternalID, saved.ModifiedByID));
        }

        [Fact]
        public void UserSubscriptions_OfferThoseThePermissionsAllowAndRecordChanges()
        {
            Users admin = NewUser("pw"), user = NewUser("pw");
            Grant(user.ID, (int)Perm.ViewJobList);
            var allowed = new MenuDALDEFENSubscription { Name = Unique("s"), Status = true, ListOrder = 1, UserPermissionID = (int)Perm.ViewJobList, EmailSubject = "s" };
            var other = new MenuDALDEFENSubscription { Name = Unique("s"), Status = true, ListOrder = 1, UserPermissionID = (int)Perm.JobList, EmailSubject = "s" };
            Save(allowed, other);
            var ds = new UserDS(admin.ID, null);
            var offered = ds.GetUserSubscriptions(user.ID);
            Assert.True(offered.EmailValid);
            Assert.Contains(offered.UserSubscriptions, s => s.ID == allowed.ID && !s.Selected);
            Assert.DoesNotContain(offered.UserSubscriptions, s => s.ID == other.ID);

            Assert.Single(ds.SaveUserSubscriptions(user.ID, new List<int> { allowed.ID, other.ID }));
            Assert.Contains(ds.GetUserSubscriptions(user.ID).UserSubscriptions, s => s.ID == allowed.ID && s.Selected);
            ds.SaveUserSubscriptions(user.ID, new List<int>());
            Assert.DoesNotContain(ds.GetUserSubscriptions(user.ID).UserSubscriptions, s => s.Selected);
            using (var uow = new UnitOfWorkMC())
                Assert.Equal(2, uow.context<EasyLinkEntities>().EHAUserPermissionHistory.Count(h => h.UserID == user.ID && h.SubscriptionID == allowed.ID));
        }

        static EHAMessageTemplate NewTemplate(string sms, int contactTypeID = 2)
        {
            return new MobileMessageTemplateDS(1, null)
                .SaveMobileMessageTemplate(0, 1, Unique("tpl"), sms, "mms " + sms, "subject", contactTypeID, 1, true);
        }

        // MSG-4
        [Fact]
        public void MessageTemplates_AreSavedReadListedAndKeepTheirNamesUnique()
        {
            var ds = new MobileMessageTemplateDS(1, null);
            EHAMessageTemplate a = NewTemplate("Hello [CallerName]"), b = NewTemplate("Bye", 3);
            Assert.Throws<EasyLinkException>(() => ds.SaveMobileMessageTemplate(0, 1, a.TemplateName, "x", "", "", 2, 1, true));
            Assert.Throws<EasyLinkException>(() => ds.SaveMobileMessageTemplate(b.ID, 1, a.TemplateName, "x", "", "", 2, 1, true));
            ds.SaveMobileMessageTemplate(b.ID, 2, b.TemplateName, "Bye now", "mms", "s", 3, 1, false);

            var read = ds.GetMobileMessageTemplate(b.ID);
            Assert.Equal(("MMS", "Assigned Technician", "Prefer Mobile Or Email Address", "Bye now", false, ""),
                (read.MessageType, read.ContactType, read.ContactPreference, read.SMSContent, read.Status, read.RelatedConfigDescription));
            var grid = ds.GetMobileMessageTemplateListForJQGrid(1, 1000, "ID", "desc", 1, Enums.UserMode.Normal);
            Assert.Contains(grid.rows, r => r.id == a.ID && r.cell[2] == "SMS" && r.cell[10] == "Caller");
            Assert.DoesNotContain(grid.rows, r => r.id == b.ID);
        }

        [Fact]
        public void ProductMessageConfig_IsValidatedSavedByJobTypeListedAndDeleted()
        {
            int client = NewClient(Unique("Client"));
            var jobType = NewJobType();
            EHAMessageTemplate template = NewTemplate("Arrived");
            var ds = new ProductSMSConfigDS(1, null);
            var saved = ds.SaveProductSMSConfig(null, template.ID, 11, client, new List<int> { jobType.ID });
            Assert.True(saved.IsValid);
            int configID = saved.MessageConfiguration.ID;

            var dup = ds.ValidateProductMessageConfiguration(null, template.ID, 11, client, new List<int> { jobType.ID });
            Assert.False(dup.IsValid);
            Assert.False(dup.NoJobTypesOverlap);
            var bad = ds.ValidateProductMessageConfiguration(null, 0, 11, 0, new List<int> { int.MaxValue });
            Assert.False(bad.TemplateIsValid || bad.ClientIsValid || bad.JobTypesAreValid);

            var read = ds.GetProductSMSConfig(configID);
            Assert.Equal(new[] { jobType.ID }, read.SelectedJobTypeIDs);
            var list = ds.GetProductSMSConfigListForJQGrid(1, 10, "ID", "asc", client.ToString(), "", "");
            Assert.Equal(("Technician Arrived", template.TemplateName), (list.Items.Single().EventName, list.Items.Single().TemplateName));
            Assert.Throws<ArgumentException>(() => ds.GetProductSMSConfigListForJQGrid(1, 10, "NoSuchColumn", "asc", client.ToString(), "", ""));
            Assert.Contains("'Technician Arrived' event for", new MobileMessageTemplateDS(1, null).GetMobileMessageTemplate(template.ID).RelatedConfigDescription);
            // made global (on an event that no job fires), it keeps no job types
            int unfired = EmergencyJobTests.Id("INSERT INTO menuehaevent (eventname, status, listorder, jobeventid, communicationtaskhandlerid, allowmultipleconfigs) VALUES ('Unfired', true, 14, 0, 2, true)");
            Assert.True(ds.SaveProductSMSConfig(configID, template.ID, unfired, null, null).IsValid);
            Assert.Equal(0L, EmergencyJobTests.Count("ehaproductmessageconfigjobtype WHERE productmessageconfigid = @p0", configID));

            ds.DeleteProductSMSConfig(configID);
            Assert.Empty(ds.GetProductSMSConfigListForJQGrid(1, 10, "ID", "asc", client.ToString(), "", "").Items);
            Assert.Throws<Exception>(() => ds.DeleteProductSMSConfig(configID));
        }

        [Fact]
        public void MessagePumpTasks_AreListedUpdatedAndValidated()
        {
            var ds = new MessagePumpTaskDS(1, null);
            Assert.Contains(ds.GetMessagePumpTasksForDDL(true), t => t.Key == 4 && t.Value == "() - Send SMS");
            Assert.Contains(ds.GetJobEventsForMessageTaskDDL(false), e => e.Key == 13);
            Assert.DoesNotContain(ds.GetJobEventsForMessageTaskDDL(false), e => e.Key == 8);
            Assert.Equal(new[] { 0, 1, 2, 3 }, ds.GetTaskHandlersForDDL(true).Select(h => h.Key).Where(k => k <= 3));

            int client = NewClient(Unique("Client"));
            MenuEHACommunicationTask task;
            using (var uow = new UnitOfWorkMC())
            {
                task = new MenuEHACommunicationTask { Name = "t", Status = true, ClientCompanyID = client, JobEventID = 9, HandlerID = 1, MaximumRetries = 1, MovePessimisticThreshold = 1, ExponentialBackoffThreshold = 1 };
                uow.context<EasyLinkEntities>().MenuEHACommunicationTask.Add(task);
                uow.SaveAllChanges();
            }
            ds.UpdateMessagePumpTask(task.ID, false, 5, "Investigate docs", true, false, client, 9, 3, 2, 4, 6);
            var read = ds.GetMessagePumkTask(task.ID);
            Assert.Equal(("Investigate docs", 3, 6, false), (read.Name, read.HandlerID, read.MaximumRetries, read.Status));
            Assert.Throws<NullReferenceException>(() => ds.UpdateMessagePumpTask(int.MaxValue, true, 1, "x", true, true, null, 9, 1, 1, 1, 1));

            Assert.True(ds.ValidateMessagePumpTask("ok", null, 1, 1, 1, 1, 1).IsValid);
            var bad = ds.ValidateMessagePumpTask(" ", 0, 0, 0, 0, 0, 0);
            Assert.False(bad.IsValid);
            Assert.True(bad.BadName && bad.BadClientID && bad.BadJobEventID && bad.BadHandlerID && bad.BadPessimisticThreshold && bad.BadBackoffThreshold && bad.BadMaxRetries);
        }

        [Fact]
        public void SubscriptionAS_GivesTheEmailsOfActiveSubscribersHoldingItsPermission()
        {
            Users admin = NewUser("pw"), holder = NewUser("pw"), lacking = NewUser("pw");
            Grant(holder.ID, (int)Perm.ViewJobList);
            var sub = new MenuDALDEFENSubscription { Name = Unique("s"), Status = true, ListOrder = 1, UserPermissionID = (int)Perm.ViewJobList, EmailSubject = "s" };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().MenuDALDEFENSubscription.Add(sub);
                uow.SaveAllChanges();
                foreach (var u in new[] { holder, lacking })
                    uow.context<EasyLinkEntities>().EHASubscriptionUser.Add(new EHASubscriptionUser { UserID = u.ID, SubscriptionID = sub.ID, InsertedByID = admin.ID, InsertedDate = DateTime.Now });
                uow.SaveAllChanges();
            }
            var id = (Enums.EmailSubscriptions)sub.ID;
            Assert.Equal(sub.Name, SubscriptionAS.GetSubscription(id).Name);
            Assert.Equal(new[] { holder.Email }, SubscriptionAS.GetSubscriberEmails(id));
            Assert.Null(SubscriptionAS.GetSubscription((Enums.EmailSubscriptions)int.MaxValue));
        }

        /// <summary>An emergency job (EHAJobView) of a new client, with caller, site contact and technician</summary>
        static EHAJobView NewJob(int? clientID = null, int? jobTypeID = null, string siteMobile = "0411111111")
        {
            Users tech = NewUser("pw");
            var job = new EHAJobView
            {
                Job_No = Unique("J"), JRCVD_DateTime = DateTime.Now, Address = "1 Main St", Suburb = "Carlton", CallerName = "Carol Caller",
                CallerMobile = "0422222222", CallerEmail = "carol@example.com", SiteContactName = "Sam Site", SiteContactMobile = siteMobile,
                ClientCompanyID = clientID ?? NewClient(Unique("Client")), JobTypeID = jobTypeID, UserID = tech.ID
            };
            Save(job);
            return job;
        }

        static EHAProductMessageConfig Configure(int eventID, int templateID, int? clientID, params int[] jobTypeIDs)
        {
            var saved = new ProductSMSConfigDS(1, null).SaveProductSMSConfig(null, templateID, eventID, clientID, jobTypeIDs.ToList());
            Assert.True(saved.IsValid);
            return saved.MessageConfiguration;
        }

        // MSG-1
        [Fact]
        public void AddJobToCommunicationQueue_QueuesTheConfiguredSMSWithANoteAndTheCacheRendersIt()
        {
            Users user = NewUser("pw");
            EHAJobView job = NewJob();
            EHAMessageTemplate template = NewTemplate("Job [JOBNO] for [CALLER_NAME]: [TECHNICIAN_FIRSTNAME] at [ADDRESS]", 1);
            var config = Configure(10, template.ID, job.ClientCompanyID);

            var queued = CommunicationQueueAS.AddJobToCommunicationQueue(job.ID, JobEvents.Allocate, user.ID);
            var item = Assert.Single(queued);
            Assert.Equal(4, item.CommunicationTaskID);
            var cache = SMSMessageDTO.Deserialise(item.ArgumentCache);
            Assert.Equal((10, (int?)template.ID), (cache.SMSEventID, cache.TemplateID));
            using (var uow = new UnitOfWorkMC())
                Assert.Contains(uow.context<EasyLinkEntities>().EHAJobViewNote.Where(n => n.JobViewID == job.ID).Select(n => n.Notes).ToList(),
                    n => n.StartsWith("SMS Message for " + template.TemplateName + " to Site Contact If Available Else Caller"));

            new ProductSMSConfigDS(1, null).DeleteProductSMSConfig(config.ID); // the queued template still renders
            var rendered = new JobMobileMessageDS(user.ID, null).RefreshMessageArgumentCache(job.ID, cache, user.ID);
            Assert.Equal("Job " + job.Job_No + " for Carol Caller: Test at 1 Main St, Carlton", rendered.SMSMessage);
            Assert.Equal(("0411111111", "Test " + user.LastName, job.Job_No), (rendered.PhoneNumber, rendered.SenderName, rendered.JobNo));
            Assert.Equal(rendered.SMSMessage, CommunicationQueueAS.TokeniseJobDataForSMS(job.ID, template.ID));
        }

        [Fact]
        public void AddJobToCommunicationQueue_LeavesOutTheCloseOrRedirectSMSBesideAnotherSMSOfItsEvent()
        {
            Users user = NewUser("pw");
            EHAJobView job = NewJob();
            int followUp = EmergencyJobTests.Id("INSERT INTO menuehaevent (eventname, status, listorder, jobeventid, communicationtaskhandlerid, allowmultipleconfigs) VALUES ('Cancel Follow Up', true, 13, 10, 2, true)");
            Configure((int)EasyLinkBusiness.AdminData.MenuEHAEvent.SMSEventIDs.CloseOrRedirect, NewTemplate("Redirected").ID, job.ClientCompanyID);
            Configure(followUp, NewTemplate("Follow up").ID, job.ClientCompanyID);

            var item = Assert.Single(CommunicationQueueAS.AddJobToCommunicationQueue(job.ID, JobEvents.Cancel, user.ID));
            Assert.Equal(followUp, SMSMessageDTO.Deserialise(item.ArgumentCache).SMSEventID);
        }

        [Fact]
        public void AddJobToCommunicationQueue_PicksTheJobTypeTemplateAndQueuesNothingUnconfigured()
        {
            Users user = NewUser("pw");
            var jobType = NewJobType();
            EHAJobView job = NewJob(null, jobType.ID, siteMobile: null);
            EHAMessageTemplate other = NewTemplate("other"), byType = NewTemplate("[JOB_TYPE] for [CLIENT_NAME]", 1);
            Configure(11, other.ID, job.ClientCompanyID, NewJobType().ID);
            Configure(11, byType.ID, job.ClientCompanyID, jobType.ID);

            var item = Assert.Single(CommunicationQueueAS.AddJobToCommunicationQueue((int)job.ClientCompanyID, job.ID, JobEvents.Arrive, user.ID));
            var rendered = new JobMobileMessageDS(user.ID, null).RefreshMessageArgumentCache(job.ID, SMSMessageDTO.Deserialise(item.ArgumentCache), user.ID);
            Assert.Equal(jobType.Code + " for " + ClientCompanyAS.GetName((int)job.ClientCompanyID), rendered.SMSMessage);
            Assert.Equal("0422222222", rendered.PhoneNumber); // no site mobile: the caller's

            Assert.Empty(CommunicationQueueAS.AddJobToCommunicationQueue(job.ID, JobEvents.Complete, user.ID));
            Assert.Empty(CommunicationQueueAS.AddJobToCommunicationQueue(job.ID, JobEvents.Investigate, user.ID));
            Assert.Throws<NullReferenceException>(() => CommunicationQueueAS.AddJobToCommunicationQueue(int.MaxValue, JobEvents.Allocate, user.ID));
        }

        static MenuEHAJobType NewJobType()
        {
            var jobType = new MenuEHAJobType { Code = Unique("JT"), Description = "jt", Status = 1, CompanyID = 29 };
            Save(jobType);
            return jobType;
        }

        [Fact]
        public void MMSCache_CarriesTheReleasedTechnicianPhotoAndTheCompanysGatewayLogins()
        {
            Users user = NewUser("pw");
            var company = new Models.Company { Name = Unique("Co"), Status = true, rowguid = Guid.NewGuid(), SMSUsername = "smsuser", SMSPassword = "smspw", MMSUsername = "mmsuser", MMSPassword = "mmspw" };
            Save(company);
            EHAJobView job = NewEasyBuildJob();
            Scalar("UPDATE JobDetails SET CompanyID = " + company.ID + ", ProjectID = 'P' + CAST(ID AS varchar(10)) WHERE ID = @ID", (int)job.EasyBuildID);
            var photos = new UserDS(user.ID, null);
            photos.SetUserPhoto((int)job.UserID, Png(20));
            photos.UpdateImageClearedForReleaseSetting((int)job.UserID, true);
            var template = new MobileMessageTemplateDS(1, null)
                .SaveMobileMessageTemplate(0, 2, Unique("mms"), "SMS [JOBNO]", "MMS [JOBNO] [PROJECT_ID]", "Tech for [JOBNO]", 2, 1, true);
            Configure(12, template.ID, job.ClientCompanyID);

            var ds = new JobMobileMessageDS(user.ID, null);
            var mms = ds.RefreshMessageArgumentCache(job.ID, new SMSMessageDTO { SMSEventID = 12 }, user.ID);
            Assert.Equal((2, "Tech for " + job.Job_No, "MMS " + job.Job_No + " P" + job.EasyBuildID, company.ID), ((int)mms.MessageTypeID, mms.Subject, mms.SMSMessage, (int)mms.CompanyID));
            Assert.True(mms.ImageFound && mms.Image.Length > 0);
            Assert.Equal(company.ID, ds.GetCompanyID(job.ID));
            Assert.Null(ds.GetCompanyID(NewJob().ID));

            var sms = ds.DownConvertMMStoSMS(job.ID, mms, user.ID);
            Assert.Equal((1, "SMS " + job.Job_No), ((int)sms.MessageTypeID, sms.SMSMessage));
            Assert.Null(sms.Image);
            var debug = ds.RefreshMessageArgumentCacheForDebugEmail(job.ID, new SMSMessageDTO { SMSEventID = 12 }, user.ID);
            Assert.Equal((user.Email, "Tech for " + job.Job_No + " - SMS Converted to Email - DEBUG Mode"), (debug.SenderEmail, debug.Subject));
            Assert.Null(ds.ResetMessageArgumentCacheToTriggerRetokenisation(debug).PhoneNumber);
            Assert.Throws<NullReferenceException>(() => ds.RefreshMessageArgumentCache(int.MaxValue, new SMSMessageDTO { SMSEventID = 12 }, user.ID));

            string proxyUser = null, proxyPw = null, login = null, pw = null;
            Assert.Equal("", AdminData.Company.GetSMSCredentials(ref proxyUser, ref proxyPw, ref login, ref pw, company.ID));
            Assert.Equal(("smsuser", "smspw"), (login, pw));
            Assert.Equal("", AdminData.Company.GetMMSCredentials(ref login, ref pw, company.ID));
            Assert.Equal(("mmsuser", "mmspw"), (login, pw));
            Assert.Equal("Could not find SMS Login Credentials.", AdminData.Company.GetSMSCredentials(ref proxyUser, ref proxyPw, ref login, ref pw, int.MaxValue));
        }

        // MSG-2
        [Fact]
        public void ManualSMS_IsQueuedForTheJobWithANoteFromTheClientsCustomTemplates()
        {
            Users user = NewUser("pw");
            EHAJobView job = NewJob();
            EHAMessageTemplate custom = NewTemplate("Hi [CALLER_NAME]", 2);
            Configure(1, custom.ID, job.ClientCompanyID);
            var ds = new JobMobileMessageDS(user.ID, null);
            var templates = ds.GetManualSMSTemplatesForDDL(true, job.ClientCompanyID, null);
            Assert.Equal("0", templates[0].Key);
            Assert.Contains(templates, t => t.Key == custom.ID.ToString() && t.Value == custom.TemplateName);
            Assert.DoesNotContain(ds.GetManualSMSTemplatesForDDL(false, NewClient(Unique("Other")), null), t => t.Key == custom.ID.ToString());
            Assert.Equal("0422222222", ds.GetContactMobileNumber(job.ID, Enums.EHAEvent.CUSTOM_MESSAGE, job.ClientCompanyID, null));

            var item = CommunicationQueueAS.AddManualSMSToJobCommunicationQueue(user.ID, job.ID, "0433333333", "Carol", "Your plumber is late");
            Assert.Equal(4, item.CommunicationTaskID);
            var cache = new JobMobileMessageDS(user.ID, null).RefreshMessageArgumentCache(job.ID, SMSMessageDTO.Deserialise(item.ArgumentCache), user.ID);
            Assert.Equal(("0433333333", "Your plumber is late", "Carol"), (cache.PhoneNumber, cache.SMSMessage, cache.SenderName));
            using (var uow = new UnitOfWorkMC())
                Assert.Contains(uow.context<EasyLinkEntities>().EHAJobViewNote.Where(n => n.JobViewID == job.ID).Select(n => n.Notes).ToList(),
                    n => n.StartsWith("Manual SMS to Carol was submitted for processing for Mobile No: 0433333333"));
        }

        [Theory]
        [InlineData("", "Carol", "text", "SMS is missing a Mobile No")]
        [InlineData("0433333333", " ", "text", "SMS is missing a Name")]
        [InlineData("0433333333", "Carol", null, "SMS is missing Message Content")]
        public void ManualSMS_NeedsANumberANameAndAText(string phone, string name, string text, string error)
        {
            Users user = NewUser("pw");
            EHAJobView job = NewJob();
            var ex = Assert.Throws<NullReferenceException>(() => CommunicationQueueAS.AddManualSMSToJobCommunicationQueue(user.ID, job.ID, phone, name, text));
            Assert.Equal(error, ex.Message);
        }

        static List<EHAJobCommunicationQueue> Queue(int jobID)
        {
            using (var uow = new UnitOfWorkMC())
                return uow.context<EasyLinkEntities>().EHAJobCommunicationQueue.AsNoTracking().Where(q => q.JobID == jobID).OrderBy(q => q.ID).ToList();
        }

        // MSG-3
        [Fact]
        public void QueueJobEmailAndDocumentTasks_QueueTheirTaskWithTheSerialisedArguments()
        {
            Users user = NewUser("pw");
            EHAJobView job = NewJob();
            var ds = new JobDS(user.ID);
            Assert.True(ds.QueueJobEmail(job.ID, new System.Net.Mail.MailMessage("ops@example.com", "home@example.com", "Job done", "<b>Done</b>") { IsBodyHtml = true }).Status);
            Assert.True(ds.QueueJobRiskManagementPlan(job.ID, new SWMSJobRiskManagementPlanDTO { JobID = job.ID, CaseID = 7 }).Status);
            Assert.True(ds.QueueJobRiskManagementPlanReport(job.ID, new SWMSReportDTO { JobID = job.ID, EasyBuildID = 8 }).Status);
            Assert.True(ds.QueueSendiCareRating(job.ID, new jalmeBexRatingDTO { JobID = job.ID }).Status);

            var queue = Queue(job.ID);
            Assert.Equal(new[] { 5, 6, 7, 8 }, queue.Select(q => q.CommunicationTaskID));
            Assert.All(queue, q => Assert.Equal(user.ID, q.InsertedByID));
            var email = EmailMessageDTO.Deserialise(queue[0].ArgumentCache);
            Assert.Equal((job.ID, "ops@example.com", "home@example.com", "Job done", "<b>Done</b>", true), (email.jobID, email.emailFrom, email.emailTo.Single(), email.emailSubject, email.emailBody, email.isBodyHtml));
            Assert.Equal(8, SWMSReportDTO.Deserialise(queue[2].ArgumentCache).EasyBuildID);
            Assert.Throws<NullReferenceException>(() => ds.QueueJobEmail(int.MaxValue, null));
        }

        [Fact]
        public void ScheduleBookingComms_AreQueuedOnceAndSupersededOnReschedule()
        {
            Users user = NewUser("pw");
            EHAJobView job = NewJob();
            Configure(8, NewTemplate("Booked").ID, job.ClientCompanyID);
            Configure(9, NewTemplate("Reminder").ID, job.ClientCompanyID);
            var ds = new JobDS(user.ID);
            Assert.True(ds.QueueScheduleBookingCommsEmail(job.ID, false).Status);
            Assert.True(ds.QueueScheduleBookingCommsSMS(job.ID, false).Status);
            Assert.True(ds.QueueScheduleBookingCommsEmail(job.ID, false).Status); // already queued: nothing new
            Assert.True(ds.QueueScheduleBookingCommsSMS(job.ID, false).Status);
            Assert.Equal(new[] { 1, 2, 3 }, Queue(job.ID).Select(q => q.CommunicationTaskID));
            var email = SendCompletionDTO.Deserialise(Queue(job.ID)[0].ArgumentCache);
            Assert.Equal("carol@example.com", email.ToEmailAddress);
            Assert.Equal(9, SendReminderDTO.Deserialise(Queue(job.ID)[2].ArgumentCache).SMSEventID);

            ds.QueueScheduleBookingCommsEmail(job.ID, true);
            ds.QueueScheduleBookingCommsSMS(job.ID, true);
            var queue = Queue(job.ID);
            Assert.Equal(new[] { 1, 2, 3, 1, 2 }, queue.Select(q => q.CommunicationTaskID));
            Assert.Equal(new[] { "Superseded", "Superseded", null, null, null }, queue.Select(q => q.Response));
        }

        // INT-1
        [Fact]
        public void JALREBEXFeed_ChangedFieldsAreCopiedToTheJobWithANoteEach()
        {
            Users user = NewUser("pw");
            EHAJobView job = NewJob(), same = NewJob();
            const string feedRow = "INSERT INTO EHAJobJALREBEXFeed (JobID, Address, CallerName, MemberNo, Suburb, JoinAtIncident) VALUES (@ID, {0}, 'Carlton', 0)";
            Scalar(string.Format(feedRow, "'9 New Rd', 'Carol Smith', 'M123'"), job.ID);
            Scalar(string.Format(feedRow, "'1 Main St', 'Carol Caller', NULL"), same.ID);
            var ds = new JobDS(user.ID);
            var feed = ds.GetJALREBEXJobsToUpdate().Where(f => f.JobID == job.ID || f.JobID == same.ID).ToList();
            Assert.Equal(2, feed.Count);
            var changed = feed.Single(f => f.JobID == job.ID);

            EHAJobView updated = ds.UpdateJALREBEXJob(changed);
            Assert.Equal(("9 New Rd", "Carol Smith", "M123"), (updated.Address, updated.CallerName, updated.Member_No));
            Assert.Null(ds.UpdateJALREBEXJob(feed.Single(f => f.JobID == same.ID))); // nothing to change
            using (var uow = new UnitOfWorkMC())
            {
                var notes = uow.context<EasyLinkEntities>().EHAJobViewNote.Where(n => n.JobViewID == job.ID).Select(n => n.Notes).ToList();
                Assert.Contains("JALREBEX changed Address from 1 Main St to 9 New Rd", notes);
                Assert.Contains("JALREBEX changed Caller Name from Carol Caller to Carol Smith", notes);
                Assert.Equal("9 New Rd", uow.context<EasyLinkEntities>().EHAJobView.Single(j => j.ID == job.ID).Address);
            }
            Assert.Null(ds.UpdateJALREBEXJob(ds.GetJALREBEXJobsToUpdate().Single(f => f.JobID == job.ID))); // the view reads the job as updated
            changed.JobID = int.MaxValue;
            Assert.Throws<NullReferenceException>(() => ds.UpdateJALREBEXJob(changed));
            Assert.Throws<NullReferenceException>(() => ds.UpdateJALREBEXJob(null));
        }

        static object Scalar(string sql, int id)
        {
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.AddWithValue("@ID", id);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>An EasyBuild core job (JobDetails) behind a new emergency job</summary>
        static EHAJobView NewEasyBuildJob()
        {
            EHAJobView job = NewJob();
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                new SqlCommand("INSERT INTO JobDetails (CompanyID, StatusID) VALUES (29, 1)", cn).ExecuteNonQuery();
                job.EasyBuildID = Convert.ToInt32(new SqlCommand("SELECT SCOPE_IDENTITY()", cn).ExecuteScalar());
            }
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().EHAJobView.Attach(job);
                uow.context<EasyLinkEntities>().Entry(job).Property(j => j.EasyBuildID).IsModified = true;
                uow.SaveAllChanges();
            }
            return job;
        }

        // INT-2
        [Fact]
        public void UpdateEasyBuildJobStatus_SetsTheCoreJobStatusAndItsHistoryByTheUsersEmployee()
        {
            Users linked = NewUser("pw"), unlinked = NewUser("pw");
            var employee = new Employees { LoginName = linked.UserID, FirstName = "Em" };
            Save(employee);
            EHAJobView job = NewEasyBuildJob(), other = NewEasyBuildJob();
            JobDetails.UpdateEasyBuildJobStatus(job.ID, (Enums.EasyBuildJobStatus)4, linked.ID);
            JobDetails.UpdateEasyBuildJobStatus(other.ID, (Enums.EasyBuildJobStatus)6, unlinked.ID);

            Assert.Equal(4, Scalar("SELECT StatusID FROM JobDetails WHERE ID = @ID", (int)job.EasyBuildID));
            Assert.Equal(employee.RecordID, Scalar("SELECT InsertedByID FROM JobStatus WHERE JobID = @ID AND StatusID = 4", (int)job.EasyBuildID));
            Assert.Equal(6, Scalar("SELECT StatusID FROM JobDetails WHERE ID = @ID", (int)other.EasyBuildID));
            Assert.Equal(1077, Scalar("SELECT InsertedByID FROM JobStatus WHERE JobID = @ID", (int)other.EasyBuildID)); // no employee: the default user

            Assert.Equal("", JobNotes.AddEasyBuildJobStatus((int)job.EasyBuildID, 7, unlinked.ID));
            Assert.Equal("", JobNotes.AddEasyBuildJobSubStatus((int)job.EasyBuildID, 3, linked.ID));
            Assert.Equal(515, Scalar("SELECT InsertedByID FROM JobStatus WHERE JobID = @ID AND StatusID = 7", (int)job.EasyBuildID));
            Assert.Equal(employee.RecordID, Scalar("SELECT InsertedByID FROM JobSubStatus WHERE JobID = @ID AND SubStatusID = 3", (int)job.EasyBuildID));
        }

        [Fact]
        public void SaveAllocation_SetsVendorAndTechnicianAndSendsNothingForAnEasyBuildJob()
        {
            Users operatorUser = NewUser("pw"), tech = NewUser("pw");
            EHAJobView job = NewJob();
            int sent = ExternalServices.Sent.Count;
            var vendor = new JobVendor(job.ID, 0, tech.ID, 125.5m) { OperatorID = operatorUser.ID };
            bool fatal = true;
            Assert.Equal("", vendor.SaveAllocation(ref fatal));
            Assert.False(fatal);
            var loaded = new JobVendor(job.ID);
            Assert.Equal("", loaded.Load());
            Assert.Equal((tech.ID, 125.5m), (loaded.UserID, loaded.VendorPrice));
            Assert.Equal(ExternalServices.Sent.Count, sent);
        }
    }
}
