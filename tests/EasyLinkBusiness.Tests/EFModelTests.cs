using System;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.Models;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    /// <summary>
    /// One query and one SaveAllChanges through each EF model (against the PostgreSQL stand-in): identity keys come back,
    /// navigation properties load
    /// </summary>
    public class EFModelTests
    {
        [Fact]
        public void EveryEntitySetOfTheFourModelsCanBeQueried()
        {
            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                foreach (DbContext ctx in new DbContext[] { uow.context<EasyLinkEntities>(), uow.context<EasyBuildClientEntities>(), uow.context<EasyBuildCoreEntities>(), uow.context<EasyBuildDocumentEntities>() })
                    foreach (PropertyInfo set in ctx.GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
                        ctx.Set(set.PropertyType.GetGenericArguments()[0]).Load();
            }
        }

        [Fact]
        public void EasyLinkModel_SavesErrorLogAndLoadsItThroughTheToken()
        {
            int tokenID, logID;
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var token = new EHAToken { Token = Guid.NewGuid().ToString(), UserID = 1, LastAccessed = DateTime.Now, EHAApplicationID = 1 };
                uow.context<EasyLinkEntities>().EHAToken.Add(token);
                uow.SaveAllChanges();
                tokenID = token.TokenID;

                EHAErrorLog log = new ErrorLogES(uow).LogError("EF model test", EasyLinkGlobals.Enums.EHAApplication.EasyLink, null, tokenID);
                uow.SaveAllChanges();
                logID = log.ID;
            }
            Assert.True(tokenID > 0 && logID > 0);

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EHAToken token = new TokenRepository(uow).getEntityByID(tokenID);
                Assert.Equal(new[] { logID }, token.EHAErrorLog.Select(e => e.ID).ToArray());
                Assert.Same(token, token.EHAErrorLog.First().EHAToken);
            }
        }

        [Fact]
        public void ClientModel_SavesMemberJobWithItsMemberAndLoadsTheMember()
        {
            var member = new Member { ClientCompanyID = 1, FirstName = "Ada", LastName = "Lovelace", SourceID = 1, ApplicationID = 1 };
            var job = new MemberJob { Member = member, MemberProductID = 1, JobID = 42, InsertedByID = 1, InsertedDate = DateTime.Now };
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildClientEntities>().MemberJob.Add(job);
                uow.SaveAllChanges();
            }
            Assert.True(member.ID > 0 && job.ID > 0);
            Assert.Equal(member.ID, job.MemberID);

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberJob loaded = new MemberJobRepository(uow).getEntityByID(job.ID);
                Assert.Equal("Lovelace", loaded.Member.LastName);
            }
        }

        [Fact]
        public void CoreModel_SavesVendorSuburbWithItsVendorAndLoadsTheVendor()
        {
            var vendor = new VendorCompany { Name = "Plumb Right", Status = 1 };
            var vendorSuburb = new VendorSuburb { VendorCompany = vendor, SuburbID = 7, PriorityID = 1, InsertedDate = DateTime.Now };
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildCoreEntities>().VendorSuburb.Add(vendorSuburb);
                uow.SaveAllChanges();
            }
            Assert.True(vendor.ID > 0 && vendorSuburb.ID > 0);

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                VendorSuburb loaded = new VendorSuburbRepository(uow).getEntityByID(vendorSuburb.ID);
                Assert.Equal("Plumb Right", loaded.VendorCompany.Name);
            }
        }

        [Fact]
        public void DocumentModel_SavesReportFileAndReadsItBack()
        {
            var file = new EHAReportFile { ReportData = new byte[] { 1, 2, 3 }, Status = true, InsertedBy = 1, InsertedDate = DateTime.Now };
            using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                uow.context<EasyBuildDocumentEntities>().EHAReportFiles.Add(file);
                uow.SaveAllChanges();
            }
            Assert.True(file.ID > 0);

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                Assert.Equal(new byte[] { 1, 2, 3 }, new ReportFilesES(uow).GetByID(file.ID).ReportData);
            }
        }

        [Fact]
        public void BulkImporterContext_SavesAndCountsAnImportRow()
        {
            string contractID = "EF-" + Guid.NewGuid().ToString("N").ToUpper();
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                uow.AddBulkImporterContext();
                uow.context<BulkImporterContext>().TempSubscriptionBulkImport.Add(new TempSubscriptionBulkImport { CONTRACT_ID = contractID, FIRST_NAME = "Ada" });
                uow.SaveAllChanges();
                string lowerID = contractID.ToLower();
                Assert.Equal(1, uow.context<BulkImporterContext>().TempSubscriptionBulkImport.Count(t => t.CONTRACT_ID == lowerID));
            }
        }
    }
}
