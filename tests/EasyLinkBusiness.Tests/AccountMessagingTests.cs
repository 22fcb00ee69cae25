using System;
using System.Collections.Specialized;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.UserData;
using EasyLinkBusiness.Utilities;
using Xunit;
using App = EasyLinkGlobals.Enums.EHAApplication;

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
                UserID = Unique("u"), Password = AdminUser.HashPassword(password, salt), Salt = salt, FirstName = "Test",
                LastName = Unique("L"), Email = Unique("e") + "@example.com", Mobile = "0400000000", Status = true,
                ClientCompanyID = clientCompanyID, AddedDate = DateTime.Now
            };
            using (var uow = new UnitOfWorkMC())
            {
                uow.context<EasyLinkEntities>().Users.Add(user);
                uow.SaveAllChanges();
            }
            return user;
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
            Assert.Equal(AdminUser.HashPassword("Old-Pass1", upgraded.Salt), upgraded.Password);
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
    }
}
