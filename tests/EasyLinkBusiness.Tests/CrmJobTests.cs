using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DomainObjectServices.CRM;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using Xunit;
using UoW = EasyLinkBusiness.DataAccess.UnitOfWorkMC;
using EL = EasyLinkBusiness.Models;
using CrmRepo = EasyLinkBusiness.DataAccess.Repository.CRM;
using JobDS = EasyLinkBusiness.DomainObjectServices.Job.JobDS;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.Tests
{
    // CRM-1 .. CRM-11 through their entry points; client 1373 (SYNOTIA) has its statuses and products in db/40_reference_data.sql
    public class CrmJobTests
    {
        const int Client = ApiClientCodes.CLIENTCODE_SYNOTIA;
        const int User = 7;
        const int Other = ApiClientCodes.CLIENTCODE_BRARETRA_QF;
        const Enums.MemberSource Src = Enums.MemberSource.EasyLinkUser;

        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static CreateMemberDTO NewMember(string memberNo, params int[] productIDs)
        {
            var dto = new CreateMemberDTO { SalutationID = 1, FirstName = "Grace", LastName = Unique("Hopper"), ClientMemberNumber = memberNo, Email = "grace@example.com", Phone = "0299990000", ClientCompanyID = Client, MemberSourceID = (int)Enums.MemberSource.EasyLinkUser, ClientMembershipLevel = "Gold", ProductPortfolio = new List<AddMemberProductDTO>(), BillingAddress = new AddMemberAddressDTO { UnstructuredAddress = "PO Box 1, Newtown NSW 2042" } };
            char mnemonic = 'A';
            foreach (int productID in productIDs)
            {
                dto.ProductPortfolio.Add(new AddMemberProductDTO { ProductID = productID, MemberSourceID = dto.MemberSourceID, JoinDate = DateTime.Today, MembershipRenewalDate = DateTime.Today.AddYears(1), Mnemonic = mnemonic.ToString(), Addresses = new List<AddMemberAddressDTO> { new AddMemberAddressDTO { StreetNumber = (10 + mnemonic - 'A').ToString(), StreetName = "King", StreetTypeID = 1, SuburbID = 1, Mnemonic = mnemonic.ToString(), BillingAddressType = MemberBillingAddressType.MailingAddress, OccupanceType = MemberAddressOccupanceType.Member } } });
                mnemonic++;
            }
            return dto;
        }

        static Member CreateMember(bool activate, params int[] productIDs)
        {
            return new MemberDS(User, null).CreateMemberSubscription(NewMember(Unique("M"), productIDs), User, activate);
        }

        [Fact]
        public void CRM1_CreatedMemberReadsBack()
        {
            Member created = CreateMember(true, 1, 2);
            Assert.True(created.ID > 0);

            GetMemberDTO read = new MemberDS(User, null).GetMember(created.ID, Client);
            Assert.True(read.Found);
            Assert.Equal(created.LastName, read.Member.LastName);
            Assert.Equal(new[] { 1, 2 }, read.Member.MemberProduct.Select(p => p.ClientSubscriptionProductID).OrderBy(i => i).ToArray());
            Assert.All(read.Member.MemberProduct, p => Assert.Equal(3, p.ClientStatusID));
            Assert.Equal(new[] { "A", "B" }, read.Member.MemberAddress.Select(a => a.Mnemonic).OrderBy(m => m).ToArray());
            Assert.Equal("PO Box 1, Newtown NSW 2042", read.UnstructuredAddress);
            Assert.Equal("Mr", read.Salutation.Name);
            Assert.Equal("Newtown", read.Suburbs.Single().Name);
        }
        [Fact]
        public void CRM1_FoundByNumber_LastMnemonics()
        {
            string memberNo = Unique("M");
            Member created = new MemberDS(User, null).CreateMemberSubscription(NewMember(memberNo, 1, 2), User, false);
            var ds = new MemberDS(User, null);
            Assert.Equal(created.ID, ds.CheckMemberExists(Client, memberNo));
            Assert.Equal(created.ID, ds.FindMemberID(memberNo, Client));
            Assert.Null(ds.CheckMemberExists(Client, Unique("none")));
            Assert.Null(ds.FindMemberID(memberNo, Other));
            Assert.Null(ds.FindMemberID("", Client));
            var mnemonics = ds.GetLastProductAndAddressMnemonics(created.ID);
            Assert.Equal("B", mnemonics.Key);
            Assert.Equal("B", mnemonics.Value);
        }

        [Fact]
        public void CRM1_Pending_UnconfiguredClientRefused()
        {
            Member created = CreateMember(false, 1);
            var product = new MemberDS(User, null).GetMember(created.ID, Client).Member.MemberProduct.Single();
            Assert.Equal(1, product.ClientStatusID);
            Assert.False(product.Status);
            Assert.Null(product.JoinDate);

            var dto = NewMember(Unique("M"), 1);
            dto.ClientCompanyID = 999999;
            var ex = Assert.Throws<NullReferenceException>(() => new MemberDS(User, null).CreateMemberSubscription(dto, User, true));
            Assert.Contains("Default Active Client Status not configured", ex.Message);
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void CRM3_OtherClientDenied_UnknownNotFound(bool unknown, bool denied)
        {
            Member created = CreateMember(true, 1);
            GetMemberDTO read = new MemberDS(User, null).GetMember(unknown ? -created.ID : created.ID, Other);
            Assert.False(read.Found);
            Assert.Equal(denied, read.Denied);
            Assert.Null(read.Member);
        }

        [Fact]
        public void CRM2_UpdateIsAudited()
        {
            Member created = CreateMember(true, 1, 2);
            var ds = new MemberDS(User, null);
            var before = ds.GetMember(created.ID, Client).Member;
            MemberAddress address = before.MemberAddress.First(a => a.Mnemonic == "A");
            MemberProduct product = before.MemberProduct.First(p => p.ID == address.MemberProductID);
            var update = new UpdateMemberDeetsDTO
            {
                FirstName = "Amazing", Email = "amazing@example.com", BillingAddress = new UpdateMemberAddressDTO { UnstructuredAddress = "PO Box 2, Fitzroy VIC 3065" },
                ProductPortfolio = new List<UpdateMemberProductDTO> { new UpdateMemberProductDTO { MemberProductID = product.ID, Cosigner = "Alan", Addresses = new List<UpdateMemberAddressDTO> { new UpdateMemberAddressDTO { AddressID = address.ID, StreetName = "Queen", SuburbID = 2 } } } }
            };
            Assert.Equal(MemberUpdateOutcome.Success, ds.UpdateMemberSubscription(created.ID, ref update, Client, Src));
            Assert.Equal("Update", update.ProductPortfolio[0].ChangeStatus);

            GetMemberDTO after = ds.GetMember(created.ID, Client);
            Assert.Equal("Amazing", after.Member.FirstName);
            Assert.Equal("Queen", after.Member.MemberAddress.Single(a => a.ID == address.ID).StreetName);
            Assert.Equal(2, after.Member.MemberAddress.Single(a => a.ID == address.ID).SuburbID);
            Assert.Equal("Alan", after.Member.MemberProduct.Single(p => p.ID == product.ID).CoSigner);
            Assert.Equal("PO Box 2, Fitzroy VIC 3065", after.UnstructuredAddress);
            Assert.Contains(after.AuditTrail, a => a.NewValue == "Amazing" && a.OldValue == "Grace");
            Assert.Contains(after.AuditTrail, a => a.NewValue == "Queen" && a.OldValue == "King");

            new MemberBillingAddressDS(User).UpdateMemberBillingAddress(created.ID, "PO Box 3, Newtown NSW 2042", "Client Update", true);
            after = ds.GetMember(created.ID, Client);
            Assert.Equal("PO Box 3, Newtown NSW 2042", after.UnstructuredAddress);
            Assert.Contains(after.AuditTrail, a => a.OldValue == "PO Box 2, Fitzroy VIC 3065" && a.NewValue == "PO Box 3, Newtown NSW 2042" && a.Process == "Client Update");

            // an entity added to the same context does not stop the audit
            using (var ctx = new EasyBuildClientEntities())
            {
                MemberBillingAddress billing = ctx.MemberBillingAddress.Single(b => b.MemberID == created.ID);
                billing.UnstructuredAddress = "PO Box 4, Newtown NSW 2042";
                Member member = ctx.Member.Single(m => m.ID == created.ID);
                member.FirstName = "Ada";
                member.AfterHoursPhone = "0299991111";
                ctx.MemberAudit.Add(new MemberAudit { TableName = "Member", ColumnName = "Note", Process = "Client Update", PrimaryKeyValue = created.ID, NewValue = "x", ApplicationID = 1, InsertedByID = 1, InsertedDate = DateTime.Now });
                Auditing.LogAuditAndSaveChanges(User, ctx, billing, billing.ID, string.Empty, "Client Update");
            }
            List<MemberAudit> trail = ds.GetMember(created.ID, Client).AuditTrail;
            Assert.Contains(trail, a => a.OldValue == "PO Box 3, Newtown NSW 2042" && a.NewValue == "PO Box 4, Newtown NSW 2042");
            // the member's own changes in the same context are audited under the member, a column set from null too
            Assert.Contains(trail, a => a.TableName == "Member" && a.OldValue == "Amazing" && a.NewValue == "Ada");
            Assert.Contains(trail, a => a.TableName == "Member" && a.NewValue == "0299991111");
        }

        [Fact]
        public void CRM2_UpdateRefusals()
        {
            Member created = CreateMember(true, 1);
            var ds = new MemberDS(User, null);
            var nothing = new UpdateMemberDeetsDTO();
            Assert.Equal(MemberUpdateOutcome.MemberNotFound, ds.UpdateMemberSubscription(-1, ref nothing, Client, Src));
            Assert.Equal(MemberUpdateOutcome.InsufficientPermissions, ds.UpdateMemberSubscription(created.ID, ref nothing, Other, Src));
            Assert.Equal(MemberUpdateOutcome.NothingToUpdate, ds.UpdateMemberSubscription(created.ID, ref nothing, Client, Src));
            var unknown = new UpdateMemberDeetsDTO { ProductPortfolio = new List<UpdateMemberProductDTO> { new UpdateMemberProductDTO { MemberProductID = -5, Addresses = new List<UpdateMemberAddressDTO>() } } };
            Assert.Equal(MemberUpdateOutcome.ProductsNotMatched, ds.UpdateMemberSubscription(created.ID, ref unknown, Client, Src));
        }

        [Fact]
        public void CRM2_AddProducts()
        {
            Member created = CreateMember(true, 1);
            var products = NewMember("x", 2, 2).ProductPortfolio;
            products[0].Mnemonic = "B"; products[0].Addresses[0].Mnemonic = "B";
            products[1].Mnemonic = "C"; products[1].Addresses[0].Mnemonic = "C";
            var ds = new MemberDS(User, null);
            Assert.Equal(AddMemberProductsOutcome.Success, ds.AddMemberProducts(created.ID, ref products, false, Client, Src));
            Assert.All(products, p => Assert.Equal("New", p.ChangeStatus));

            var member = ds.GetMember(created.ID, Client).Member;
            Assert.Equal(3, member.MemberProduct.Count);
            Assert.Equal(new[] { "A", "B", "C" }, member.MemberAddress.Select(a => a.Mnemonic).OrderBy(m => m).ToArray());
            Assert.Equal(2, member.MemberProduct.Count(p => p.ClientStatusID == 1));
            Assert.Equal(AddMemberProductsOutcome.MemberIsOtherClientsInsufficientPermissions, ds.AddMemberProducts(created.ID, ref products, false, Other, Src));

            // an address of the same product stored without a street number matches nothing
            using (var ctx = new EasyBuildClientEntities())
            {
                ctx.MemberAddress.Single(a => a.MemberID == created.ID && a.Mnemonic == "A").StreetNumber = null;
                ctx.SaveChanges();
            }
            var again = NewMember("x", 1).ProductPortfolio;
            again[0].Mnemonic = "D"; again[0].Addresses[0].Mnemonic = "D";
            Assert.Equal(AddMemberProductsOutcome.Success, ds.AddMemberProducts(created.ID, ref again, false, Client, Src));
            Assert.Equal("New", again[0].ChangeStatus);
        }
        static MenuClientMembershipStatus Status(int id)
        {
            using (var uow = new UoW())
                return new CrmRepo.MenuClientMembershipStatusRepository(uow).getEntityByID(id);
        }

        static List<EasyLinkKVP<int, string>> Keys(Member member)
        {
            return member.MemberProduct.Select(p => new EasyLinkKVP<int, string> { Key = p.ID }).ToList();
        }

        static List<MemberProduct> Products(int memberID)
        {
            return new MemberDS(User, null).GetMember(memberID, Client).Member.MemberProduct.OrderBy(p => p.ID).ToList();
        }

        [Fact]
        public void CRM4_ActivateThenRenewThenUnRenewThenCancel()
        {
            Member created = CreateMember(false, 1, 2);
            var ds = new MemberDS(User, null);
            var ids = Keys(created);
            Assert.Equal(MemberSubscriptionActivationOutcome.Activated, ds.ActivateSubscription(created.ID, ref ids, Client, Src));
            Assert.All(ids, k => Assert.Equal("Activate", k.Value));
            var products = Products(created.ID);
            Assert.All(products, p => { Assert.True(p.Status); Assert.Equal(3, p.ClientStatusID); Assert.NotNull(p.JoinDate); });
            DateTime renewalDue = products[0].MembershipRenewalDate.Value;

            // only a product in a renewal state renews; the first enters renewal (CRM-5), the second stays active
            ds.SetMemberProductClientStateToRenew(products[0].ID, Status(3), Status(4));
            var renewing = products.Select(p => new RenewMemberProductDTO { MemberProductID = p.ID, ActivateNow = true, PassedInRenewalDate = renewalDue }).ToList();
            Assert.Equal(MemberRenewalOutcome.Success, ds.RenewMember(created.ID, Client, Src, renewing, "Platinum"));
            Assert.Equal(new[] { "Renew", null }, renewing.Select(r => r.ChangeStatus).ToArray());
            products = Products(created.ID);
            Assert.Equal(3, products[0].ClientStatusID);
            Assert.Equal(renewalDue.AddMonths(12), products[0].MembershipRenewalDate);
            Assert.Equal("Platinum", new MemberDS(User, null).GetMember(created.ID, Client).Member.ClientMembershipLevel);

            var unrenew = new List<EasyLinkKVP<int, string>> { new EasyLinkKVP<int, string> { Key = products[0].ID } };
            Assert.Equal(MemberUnRenewOutcome.SUCCESS, ds.UnRenewMemberSubscription(created.ID, ref unrenew, Client, Src));
            Assert.Equal(renewalDue, Products(created.ID)[0].MembershipRenewalDate);

            ids = Keys(created);
            Assert.Equal(MemberCancelOutcome.SUCCESS, ds.CancelMemberSubscription(created.ID, ref ids, Client, Src));
            Assert.All(Products(created.ID), p => { Assert.False(p.Status); Assert.Equal(6, p.ClientStatusID); });
            Assert.All(new MemberDS(User, null).GetMember(created.ID, Client).Member.MemberAddress, a => Assert.False(a.Status));
            Assert.Equal(MemberCancelOutcome.ALREADY_CANCELLED, ds.CancelMemberSubscription(created.ID, ref ids, Client, Src));
        }

        [Fact]
        public void CRM4_Refusals()
        {
            Member created = CreateMember(true, 1);
            var ds = new MemberDS(User, null);
            var ids = Keys(created);
            Assert.Equal(MemberSubscriptionActivationOutcome.UnauthorisedClient, ds.ActivateSubscription(created.ID, ref ids, Other, Src));
            Assert.Equal(MemberSubscriptionActivationOutcome.Unactionable, ds.ActivateSubscription(created.ID, ref ids, Client, Src));
            var renewing = new List<RenewMemberProductDTO> { new RenewMemberProductDTO { MemberProductID = ids[0].Key, ActivateNow = true } };
            Assert.Equal(MemberRenewalOutcome.AlreadyRenewed, ds.RenewMember(created.ID, Client, Src, renewing, null));
            Assert.Equal(MemberRenewalOutcome.MemberNotFound, ds.RenewMember(-1, Client, Src, renewing, null));
            Assert.Equal(MemberUnRenewOutcome.ALREADY_RENEWED, ds.UnRenewMemberSubscription(created.ID, ref ids, Client, Src));
            var unknown = new List<EasyLinkKVP<int, string>> { new EasyLinkKVP<int, string> { Key = -3 } };
            Assert.Equal(MemberCancelOutcome.INCORRECT_SUBSCRIPTIONS, ds.CancelMemberSubscription(created.ID, ref unknown, Client, Src));
            Assert.Equal(MemberCancelOutcome.CLIENT_MISMATCH, ds.CancelMemberSubscription(created.ID, ref ids, Other, Src));
        }

        [Fact]
        public void CRM5_BatchRenewalLapseExpiryReminders()
        {
            DateTime due = DateTime.Today.AddDays(-10);
            var dto = NewMember(Unique("M"), 1, 2);
            dto.ProductPortfolio.ForEach(p => p.MembershipRenewalDate = due);
            Member created = new MemberDS(User, null).CreateMemberSubscription(dto, User, true);
            var ds = new MemberDS(User, null);
            var products = Products(created.ID);
            Assert.DoesNotContain(products[0].ID, CRMAS.GetMemberProductIDsForRenewal(Client, 3, due.AddDays(-1)));
            Assert.Equal(new[] { products[0].ID, products[1].ID }, CRMAS.GetMemberProductIDsForRenewal(Client, 3, due.AddDays(1)).Intersect(products.Select(p => p.ID)).OrderBy(i => i).ToArray());

            foreach (var p in products) ds.SetMemberProductClientStateToRenew(p.ID, EHAProductConfigurationAS.GetDefaultActiveState(Client), EHAProductConfigurationAS.GetDefaultRenewalState(Client));
            Assert.Throws<EasyLinkException>(() => ds.SetMemberProductClientStateToRenew(products[0].ID, Status(3), Status(4)));

            Assert.Contains(products[0].ID, CRMAS.GetMemberProductIDsForReminder1(Client, 4, DateTime.Today));
            ds.InitiateMemberProductReminder(products[0].ID, 1);
            Assert.DoesNotContain(products[0].ID, CRMAS.GetMemberProductIDsForReminder1(Client, 4, DateTime.Today));
            Assert.Throws<EasyLinkException>(() => ds.InitiateMemberProductReminder(products[0].ID, 3));

            Assert.Contains(products[0].ID, CRMAS.GetMemberProductIDsForLapse(Client, 4, due.AddDays(1)));
            ds.SetMemberProductClientStateToLapsed(products[0].ID, Status(4), Status(5));
            Assert.Contains(products[1].ID, CRMAS.GetMemberProductIDsForExpiry(Client, 4, DateTime.Today));
            ds.SetMemberProductExpired(products[1].ID);

            products = Products(created.ID);
            Assert.Equal(5, products[0].ClientStatusID);
            Assert.False(products[1].Status);
            Assert.Contains(new MemberDS(User, null).GetMember(created.ID, Client).Member.MemberNote, n => n.Mnemonic == "R1");
        }
        static int NewUser()
        {
            using (var uow = new UoW())
            {
                var user = new EL.Users { UserID = Unique("op"), FirstName = "Olive", LastName = "Operator" };
                uow.context<EL.EasyLinkEntities>().Users.Add(user);
                uow.SaveAllChanges();
                return user.ID;
            }
        }

        static int NewJob(string memberNo, string address, string jcCode = null)
        {
            using (var uow = new UoW())
            {
                var job = new EL.EHAJobView { Job_No = Unique("J"), ClientCompanyID = Client, Member_No = memberNo, Address = address, Suburb = "Newtown", SuburbID = 1, Status = 1, WorkTypeID = 1, JC_Code = jcCode, JRCVD_DateTime = DateTime.Now.AddDays(-1) };
                uow.context<EL.EasyLinkEntities>().EHAJobView.Add(job);
                uow.SaveAllChanges();
                return job.ID;
            }
        }

        [Fact]
        public void CRM7_JobLinkedToSubscription()
        {
            string memberNo = Unique("M");
            Member created = new MemberDS(User, null).CreateMemberSubscription(NewMember(memberNo, 1, 2), User, true);
            int jobID = NewJob(memberNo, "11 King Street");
            var ds = new MemberDS(NewUser(), null);

            MemberProduct product = ds.LookupSubscriptionProductByJob(Client, memberNo, 1, "11 king street");
            Assert.Equal(2, product.ClientSubscriptionProductID);
            Assert.Null(ds.LookupSubscriptionProductByJob(Client, memberNo, 2, "11 King Street"));
            Assert.Null(ds.LookupSubscriptionProductByJob(Client, Unique("none"), 1, "11 King Street"));
            Assert.Null(ds.IsJobBoundToSubscription(jobID));

            MemberJob link = ds.BindJobToSubscription(jobID, created.ID, product.ID);
            Assert.True(link.ID > 0);
            Assert.Equal(product.ID, ds.IsJobBoundToSubscription(jobID).MemberProductID);
            Assert.Equal(created.LastName, ds.GetSubscriberByJobID(jobID).LastName);
            Assert.Equal(";grace@example.com", ds.GetSubscriptionJobEmailAddressesByJob(jobID));
            int? clientProductID = null;
            Assert.Equal(product.ID, CRMAS.GetMemberProductIDFromAddressID(ds.GetMember(created.ID, Client).Member.MemberAddress.Single(a => a.MemberProductID == product.ID).ID, ref clientProductID));
            Assert.Equal(2, clientProductID);
            Assert.Equal(memberNo, new JobDS(User).GetJobDetailForMemberSearch(jobID).Job.Member_No);

            var ddl = ds.GetMemberProductForJobDDL(created.ID, true);
            Assert.Contains(ddl, i => i.Key == product.ID.ToString() && i.Value.Contains("11 King Street, Newtown NSW 2042"));

            var grid = new JobDS(User).SearchForJobByMember(1, 10, "JobNo", "asc", created.ID, Client, false, "");
            Assert.Equal(jobID, grid.Jobs.Single().JobID);
            using (var uow = new UoW())
                Assert.Contains(uow.context<EL.EasyLinkEntities>().EHAJobViewNote.Where(n => n.JobViewID == jobID).Select(n => n.Notes).ToList(), n => n.Contains("Synotia member " + memberNo + " on product B"));
        }
        [Fact]
        public void CRM6_TriageCountsCalloutsAndLimit()
        {
            string memberNo = Unique("M");
            var dto = NewMember(memberNo, 1);
            dto.ProductPortfolio[0].JoinDate = DateTime.Today.AddDays(-30);
            Member created = new MemberDS(User, null).CreateMemberSubscription(dto, User, true);
            int productID = Products(created.ID).Single().ID;
            var ds = new MemberDS(NewUser(), null);
            ds.BindJobToSubscription(NewJob(memberNo, "10 King Street"), created.ID, productID);
            ds.BindJobToSubscription(NewJob(memberNo, "10 King Street", "MEMABSNT"), created.ID, productID);

            var history = new HistoryOfMembership(created.ID, productID);
            var checks = history.PerformMemberValidation(24, 2, 1, true);
            Assert.Equal(2, checks.Single(c => c.ValidationDesc == "Number of callouts so far this annum").Quantity);
            Assert.Equal(1, checks.Single(c => c.ValidationDesc == "Member absent on previous jobs").Quantity);
            Assert.False(checks.Single(c => c.ValidationDesc == "Product has not exceeded maximum callouts").IsValid);
            Assert.All(checks.Where(c => c.ValidationDesc != "Product has not exceeded maximum callouts"), c => Assert.True(c.IsValid));
            Assert.False(history.GetStatus());
            Assert.Contains("reached their allowance of 2 callouts", history.GetAnnouncements());
            Assert.Equal(2, history.PerformMemberValidation(24, 5, 4, false).Count);
            Assert.Contains("Number of callouts so far this annum: 2", history.GetValidationNotes());
            Assert.Equal(new[] { null, "MEMABSNT" }, history.GetRecentJobs(12).Select(j => j.JcCode).OrderBy(c => c).ToArray());
            Assert.Empty(history.GetComplaints(12));
            using (var uow = new UoW())
                Assert.Equal(created.ID, new CrmRepo.MemberRepository(uow).TriageForMembersQuery(created.LastName.ToLower(), Client, true).Single().ID);
        }

        [Fact]
        public void CRM6_TriageRefusesPendingAndUnknown()
        {
            Member created = CreateMember(false, 1);
            var checks = new HistoryOfMembership(created.ID, Products(created.ID).Single().ID).PerformMemberValidation(24, 2, 1, false);
            Assert.Equal(new[] { "Number of callouts so far this annum", "Product is activated", "Callout is Join at Incident if within 24 hours of joining" }, checks.Where(c => !c.IsValid).Select(c => c.ValidationDesc).ToArray());
            Assert.Equal("Member not found", new HistoryOfMembership(-1, -1).PerformMemberValidation(24, 2, 1, true).Single().ValidationDesc);
            Assert.False(new HistoryOfMembership(created.ID, -1).PerformMemberValidation(24, 2, 1, true).Single().IsValid);
        }

        [Fact]
        public void CRM6_AddressSearchAndContact()
        {
            string street = Unique("Elm");
            var dto = NewMember(Unique("M"), 1);
            dto.ProductPortfolio[0].Addresses[0].StreetName = street;
            Member created = new MemberDS(User, null).CreateMemberSubscription(dto, User, true);
            var ds = new MemberDS(User, null);
            var found = (List<SuburbPickerPluginDTO>)ds.SearchMemberAddress(Client, street.ToLower(), 10, true).Data["Suburbs"];
            var address = found.Single();
            Assert.Equal("10 " + street + " Street Newtown NSW 2042", address.LongSuburbName);
            Assert.Equal("Owner Occupier", address.Postcode);
            Assert.Empty((List<SuburbPickerPluginDTO>)ds.SearchMemberAddress(Other, street, 10, true).Data["Suburbs"]);

            var triage = new CrmRepo.vw_AddressRepository(new UoW()).GetTriageAddressDTOByID(address.ID).Single();
            Assert.Equal("Newtown", triage.Suburb);
            Assert.Equal("NSW", triage.State);
            var contact = ds.GetMemberContact(address.ID);
            Assert.Equal("Grace " + created.LastName, contact.Data["NAME"]);
            Assert.False(ds.GetMemberContact(-1).Status);
        }
        [Fact]
        public void CRM8_ProductManagerLifecycle()
        {
            string code = Unique("PM");
            var ds = new ProductManagerDS(User, null);
            Assert.True(ds.ValidateProductManager(null, Client, code, "pm@example.com", "Acme Realty", null, "Acme " + code, null, true).Status);
            ProductManager added = ds.AddNewProductManager(Client, "Acme Realty", "pm@example.com", code, true, "Acme " + code, null);
            Assert.True(added.ID > 0);
            Assert.Equal(Client, ds.GetProductManagerClientCompanyID(added.ID));

            GetProductManagerDTO read = ds.GetProductManagerByID(added.ID);
            Assert.Equal("Synotia", read.ClientName);
            Assert.Equal("Acme " + code, read.Product.Name);
            Assert.True(read.Product.EmailCompletionToPropertyManager);
            Assert.Equal(read.Product.ID, CRMAS.LookupProductByProductManagerImportCode(code, Client).ID);

            ProductManager updated = ds.UpdateProductManager(added.ID, null, null, "Acme Rentals", null, code, false, true, false);
            Assert.Equal("Acme Rentals", updated.Name);
            Assert.Null(updated.Email);
            Assert.False(ds.GetProductManagerByID(added.ID).Product.EmailCompletionToPropertyManager);
            var grid = ds.GetGridData(1, 500, "Name", "asc", 0, Client);
            Assert.Contains(grid.Managers, m => m.Code == code && m.Status == "Inactive");
            Assert.DoesNotContain(ds.GetGridData(1, 500, "Name", "asc", 1, Client).Managers, m => m.Code == code);
        }

        [Fact]
        public void CRM8_ValidationAndRefusals()
        {
            string code = Unique("PM");
            var ds = new ProductManagerDS(User, null);
            ds.AddNewProductManager(Client, "Acme Realty", null, code, false, "Acme " + code, null);
            var result = ds.ValidateProductManager(null, Client, code.ToLower(), "not-an-email", "", null, "acme " + code, null, true);
            Assert.False(result.Status);
            Assert.Equal(new[] { "valNewBadEmail", "valNewDupeCode", "valNewDupeProductName", "valNewNoName" }, result.ErrorMessages.Keys.Where(k => k.StartsWith("valNew")).OrderBy(k => k).ToArray());
            Assert.Contains("valNewClientCompany", ds.ValidateProductManager(null, 0, code, null, "x", null, "y", null, true).ErrorMessages.Keys);
            Assert.Throws<EasyLinkException>(() => ds.AddNewProductManager(Client, "", null, code, false, "x", null));
            Assert.Throws<EasyLinkException>(() => ds.AddNewProductManager(0, "x", null, code, false, "x", null));
            Assert.Throws<EasyLinkException>(() => ds.UpdateProductManager(1, null, null, "x", null, " ", true, true, true));
            Assert.False(ds.GetClientTriageData(Client).TriageEnabled);
        }
        static ClientCompanyUser PortalUser(int id)
        {
            using (var uow = new UoW())
                return new ClientUserES(uow).GetByID(id);
        }

        [Fact]
        public void CRM9_InviteRevokeReinviteUpdate()
        {
            var ds = new ClientUserDS(NewUser(), null);
            string first = Unique("ann") + "@example.com", second = Unique("bob") + "@example.com";
            var invited = ds.InviteClientUser(Client, first, 2, true, false, true);
            Assert.True(invited.Status);
            Assert.Equal("Olive Operator", invited.Data["FullUserName"]);
            Assert.Equal("Public Portal", invited.Data["ChannelName"]);
            int firstID = (int)invited.Data["InviteeUserID"];
            int secondID = (int)ds.InviteClientUser(Client, second, 2, false, false, false).Data["InviteeUserID"];
            ClientCompanyUser user = PortalUser(firstID);
            Assert.Equal(invited.Data["InvitationToken"], user.InvitedToken);
            Assert.True(user.CanInvite);
            Assert.False(user.NoPaymentGateway);
            Assert.True(PortalUser(secondID).NoPaymentGateway);

            var grid = ds.GetClientUsersForJQGrid(1, 500, false, null, null, null, "Username", "asc", 1, Client, -1, 0);
            Assert.Equal(new[] { "Olive Operator", "Pending" }, grid.rows.Single(r => r.id == firstID).cell.GetRange(4, 2));
            Assert.True(ds.RevokeInvitation(firstID).Status);
            grid = ds.GetClientUsersForJQGrid(1, 500, false, null, null, null, "Username", "asc", 1, Client, -1, 0);
            Assert.Equal("Revoked", grid.rows.Single(r => r.id == firstID).cell[5]);

            var again = ds.ReinviteUser(firstID, User);
            Assert.True(again.Status);
            Assert.Equal(first, again.Data["InviteeEmail"]);
            Assert.NotNull(PortalUser(firstID).InvitedToken);
            Assert.False(ds.ReinviteUser(firstID, User).Status);

            Assert.True(ds.AdminUpdateUser(secondID, true, 3, true, true, true).Status);
            user = PortalUser(secondID);
            Assert.True(user.Status && user.CanInvite && user.OnlyInviteInChannel);
            Assert.False(user.NoPaymentGateway);
            Assert.Equal(3, user.SourceID);
            Assert.False(ds.RevokeInvitation(secondID).Status);
        }

        [Fact]
        public void CRM9_InvitationRefusals()
        {
            var ds = new ClientUserDS(NewUser(), null);
            string email = Unique("cat") + "@example.com";
            int invitedID = (int)ds.InviteClientUser(Client, email, 2, false, false, false).Data["InviteeUserID"];
            Assert.True(new ClientUserDS(invitedID, null).CheckEmail(email).Status);
            Assert.True(new ClientUserDS(-1, null).CheckEmail(Unique("dog") + "@example.com").Status);
            Assert.False(new ClientUserDS(-1, null).CheckEmail(email).Status);
            Assert.Equal(new[] { "valEmailDuplicate" }, ds.InviteClientUser(Client, email, 2, false, false, false).ErrorMessages.Keys.ToArray());
            Assert.Equal(new[] { "valBadChannel", "valEmail" }, ds.InviteClientUser(Client, "not an email", 999, false, false, false).ErrorMessages.Keys.OrderBy(k => k).ToArray());
            Assert.False(ds.ReinviteUser(-1, User).Status);
            Assert.False(ds.AdminUpdateUser(-1, true, 3, false, false, false).Status);
        }
        [Fact]
        public void CRM10_TransferSavedAndMarked()
        {
            Member first = CreateMember(true, 1), second = CreateMember(true, 1);
            var ds = new TransferItemDS(User, null);
            DateTime before = DateTime.Now.AddSeconds(-1);
            TransferItems transfer = ds.SaveTransferItem(new byte[] { 1, 2, 3 }, "MEM_NBR,NAME", TransferType.SYNOTIAChangeFile, Unique("change") + ".csv", Client, 1, new List<int> { first.ID, second.ID, first.ID });
            Assert.True(transfer.ID > 0 && transfer.Successful);
            Assert.NotNull(transfer.BinaryItemID);
            Assert.True(CRMAS.TransferExists(before, DateTime.Now.AddSeconds(1), TransferType.SYNOTIAChangeFile, 1));
            Assert.False(CRMAS.TransferExists(before.AddDays(-3), before.AddDays(-2), TransferType.SYNOTIAChangeFile, null));
            Assert.True(CRMAS.TransferExistsRunDate(DateTime.Today, TransferType.SYNOTIAChangeFile, 1));

            GetMemberDTO read = new MemberDS(User, null).GetMember(first.ID, Client);
            Assert.Equal(new[] { transfer.ID }, read.Member.MemberTransfer.Select(t => t.TransferItemID).ToArray());
            Assert.Equal("Synotia Change File", read.TransferTypes.Single().Name);

            Assert.False(ds.SetTransferUnsuccessful(null, transfer.ID).Successful);
            Assert.True(ds.SetTransferSuccessful(transfer, transfer.ID).Successful);
            Assert.Throws<EasyLinkException>(() => ds.SaveTransferItem(null, "x", TransferType.SYNOTIAChangeFile, new string('f', 51), Client, 1, null));

            TransferAction action = ds.CreateTransferAction(TransferType.SYNOTIAChangeFile, "Resend the change file", Client);
            Assert.True(action.ID > 0);

            int clientUser = NewUser();
            Assert.True(ClientFilterData.CanUserAccessTransfer(clientUser, transfer.ID));
            Assert.Contains(ClientFilterData.ClientsForTransfer(clientUser), c => c.Value == Client.ToString());
        }

        [Fact]
        public void CRM10_TransferTypes()
        {
            var ds = new TransferTypeDS(User, null);
            string name = Unique("Renewal File ");
            MenuTransferType added = ds.AddNewTransferType(name, "CSV", Client);
            Assert.True(ds.CheckFeedbackCategoryNameExists(name.ToUpper(), null));
            Assert.False(ds.CheckFeedbackCategoryNameExists(name, added.ID));
            Assert.Contains(CRMAS.GetTransferTypesForDDL(Client, true), t => t.Key == added.ID);
            Assert.DoesNotContain(CRMAS.GetTransferTypesForDDL(Client, false), t => t.Key == 9);

            ds.UpdateTransferType(added.ID, name + " v2", false, added.ListOrder, "XLSX", Client);
            Assert.Equal("XLSX", ds.GetTransferType(added.ID).Format);
            Assert.DoesNotContain(CRMAS.GetTransferTypesForDDL(Client, false), t => t.Key == added.ID);
            Assert.Contains(ds.GetTransferTypesForDDL(false), t => t.Value == name + " v2");
        }

        [Fact]
        public void CRM10_BulkImportStaging()
        {
            string memberNo = Unique("B");
            using (var uow = new UoW())
            {
                uow.AddBulkImporterContext();
                var staging = uow.context<BulkImporterContext>().TempSubscriptionBulkImport;
                staging.Add(new TempSubscriptionBulkImport { CONTRACT_ID = Unique("C"), MEM_NBR = memberNo, FIRST_NAME = "Ada" });
                staging.Add(new TempSubscriptionBulkImport { CONTRACT_ID = Unique("C"), MEM_NBR = memberNo.ToLower(), FIRST_NAME = "Alan" });
                staging.Add(new TempSubscriptionBulkImport { CONTRACT_ID = Unique("C"), MEM_NBR = " ", FIRST_NAME = "Nobody" });
                uow.SaveAllChanges();
            }
            using (var uow = new UoW())
            {
                uow.AddBulkImporterContext();
                var repo = new CrmRepo.TempSubscriptionBulkImportRepository(uow);
                var records = repo.GetRecordsByMemberNumber(memberNo);
                Assert.Equal(new[] { "Ada", "Alan" }, records.Select(r => r.FIRST_NAME).OrderBy(n => n).ToArray());
                Assert.Contains(repo.DeleteRecordsWithNoMemberNumber(), r => r.FIRST_NAME == "Nobody");
                repo.DeleteRecords(records);
                uow.SaveAllChanges();
                Assert.Empty(repo.GetRecordsByMemberNumber(memberNo));
                Assert.Throws<InvalidOperationException>(() => repo.getEntityByID(1));
            }
        }
        // an online session; one that made a member is linked to it
        static void OnlineSession(DateTime at, bool madeMember, params object[] steps)
        {
            using (var uow = new UoW())
            {
                var ctx = uow.context<EasyBuildClientEntities>();
                var session = new Session { Token = Guid.NewGuid(), InsertedDate = at, SourceID = 2, Status = true };
                ctx.Session.Add(session);
                if (madeMember)
                    ctx.MemberSession.Add(new MemberSession { Session = session, Member = new Member { ClientCompanyID = Client, SalutationID = 1, SourceID = 2, ApplicationID = 1 } });
                for (int i = 0; i < steps.Length; i += 2)
                    ctx.SessionStep.Add(new SessionStep { Session = session, DateInserted = at, SessionFieldID = (int)steps[i], FieldData = (string)steps[i + 1] });
                uow.SaveAllChanges();
            }
        }

        [Fact]
        public void CRM11_OnlineFunnelAndResponseTimes()
        {
            DateTime day = new DateTime(1990, 1, 1).AddDays(new Random().Next(3650));
            OnlineSession(day.AddHours(8), true, 52, TimeSpan.FromSeconds(3).Ticks.ToString(), 1, "x", 4, "1", 34, "fp", 46, "ok");
            OnlineSession(day.AddHours(12), false, 52, TimeSpan.FromSeconds(12).Ticks.ToString(), 1, "y");
            OnlineSession(day.AddHours(23), false, 65, "42", 34, "fp", 46, "ok", 38, "1");
            OnlineSession(day.AddDays(2), true, 52, TimeSpan.FromSeconds(40).Ticks.ToString());

            using (var uow = new UoW())
            {
                var metrics = new OnlineMetricES(uow);
                Assert.Throws<EasyLinkException>(() => metrics.CalculateHistogramValues());
                metrics.GetMemberSearchWebServiceMeasures(day, day);
                Assert.Equal(2, metrics.WebServicePerformanceMeasureCount);
                Assert.Equal(7.5m, metrics.WebServicePerformanceMeasureAverageSeconds);
                Assert.Equal("1,0,1,0,0,0", metrics.CalculateHistogramValues());

                metrics.GetOnlinePaymentMeasures(day, day);
                Assert.Equal(new[] { 2, 2, 1, 1, 1, 1 }, new[] { metrics.OnlinePaymentSubsPageViews, metrics.OnlinePaymentSubsEligableViews, metrics.OnlinePaymentSubsDetailsViews, metrics.OnlinePaymentSubsPaymentViews, metrics.OnlinePaymentSubsSubmissions, metrics.OnlinePaymentSubsSuccesses });
                Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { metrics.OnlinePaymentRenewalPageViews, metrics.OnlinePaymentRenewalMemberViews, metrics.OnlinePaymentRenewalPaymentViews, metrics.OnlinePaymentRenewalSubmissions, metrics.OnlinePaymentRenewalSuccesses });
                Assert.Contains("['0700 - 0900', 1]", metrics.OnlinePaymentSubsViewTimeOfDay);
                Assert.Contains("['2200 - 0700', 1]", metrics.OnlinePaymentRenewalViewTimeOfDay);
                metrics.GetOnlinePaymentMeasures(day.AddDays(2), day.AddDays(2));
                Assert.Equal(1, metrics.OnlinePaymentSubsSuccesses);
            }
        }
        // CRM-11: a subscription of the client given (source 3 unless given), renewed on the day given
        static void KpiMember(int client, DateTime? joined, bool active, DateTime? renewalDate = null, DateTime? renewed = null, int source = 3)
        {
            using (var uow = new UoW())
            {
                var ctx = uow.context<EasyBuildClientEntities>();
                var member = new Member { ClientCompanyID = client, SalutationID = 1, SourceID = source, ApplicationID = 1 };
                var product = new MemberProduct { Member = member, ClientSubscriptionProductID = 1, SourceID = source, ApplicationID = 1, JoinDate = joined, MembershipRenewalDate = renewalDate, Status = active, InsertedByID = User, InsertedDate = DateTime.Now };
                ctx.MemberProduct.Add(product);
                if (renewed.HasValue)
                    ctx.MemberRenewal.Add(new MemberRenewal { Member = member, MemberProduct = product, DateRenewalDue = renewed.Value, SourceID = source, InsertedByID = User, InsertedDate = renewed.Value });
                uow.SaveAllChanges();
            }
        }

        static object[] Metrics(DataTransferBaseJSON result, params int[] keys) { return keys.Select(k => result.Data[k.ToString()]).ToArray(); }
        static IEnumerable<string> Names(DataTransferBaseJSON list) { return ((List<CRMKPIListItemDTO>)list.Data["Items"]).Select(i => i.Name); }

        [Fact]
        public void CRM11_SummaryAndNewBusinessKpis()
        {
            int client = -200000 - new Random().Next(1000000);
            KpiMember(client, DateTime.Today, true);
            KpiMember(client, DateTime.Today.AddYears(-2), true, renewed: DateTime.Now);
            KpiMember(client, DateTime.Today.AddYears(-3), false, source: 2);
            KpiMember(client, null, true);
            var ds = new CRMDashboardDS(User, null);

            Assert.Equal(new object[] { "2", "1", "50.0%" }, ds.GetCRMSummary(client).Data.Values.ToArray());
            Assert.Equal(new[] { "New Business" }, Names(ds.GetKPIList(client, KPIMode.New)));
            Assert.Equal(new object[] { 1, 0, 1, 3 }, Metrics(ds.GetKPIItemSimple(1, client, null, null), 3, 4, 9, 10));
            Assert.Equal(new[] { "Public Portal", "EasyLink User" }, Names(ds.GetChildKPIList(client, 1)));
            Assert.Equal(new object[] { 0, 1 }, Metrics(ds.GetChildKPIItemSimple(2, 1, client, null, null), 3, 10));
            Assert.Equal(new object[] { 1, 2 }, Metrics(ds.GetChildKPIItemSimple(3, 1, client, null, null), 3, 10));
            Assert.Equal(new object[] { "Lifetime", 10 }, ds.GetKPIHeader(KPIMode.Lifetime).Data.Values.Skip(7).ToArray());
            Assert.Equal(9, ds.GetKPIHeader(KPIMode.New).Data["ColumnCount"]);
            Assert.Throws<EasyLinkException>(() => ds.GetKPIHeader((KPIMode)9));
        }

        [Fact]
        public void CRM11_DynamicSalesChannels()
        {
            var source = new MenuMemberSource { Name = Unique("Channel"), Status = true, ApplicationID = 1, StyleID = 1, UserAssignable = true, ReportingVisible = true, ClientCompanyID = 1140, ListOrder = 9 };
            using (var uow = new UoW()) { uow.context<EasyBuildClientEntities>().MenuMemberSource.Add(source); uow.SaveAllChanges(); }
            KpiMember(1140, DateTime.Today, true, source: source.ID);
            var ds = new CRMDashboardDS(User, null);
            var channel = ((List<CRMKPIListItemDTO>)ds.GetChildKPIList(1140, 4).Data["Items"]).Single(i => i.Name == source.Name);
            Assert.Equal(int.Parse("99994" + source.ID), channel.ID);
            Assert.Equal(new object[] { 1, 1 }, Metrics(ds.GetChildKPIItemSimple(channel.ID, 4, 1140, null, null), 3, 10));
            Assert.Throws<EasyLinkException>(() => ds.GetChildKPIItemSimple(999940, 4, 1140, null, null));
            // unknown parent; no children nor method; no channels for the client
            Assert.Equal(new[] { "Could not find Child KPIs", "No method to get child KPIs defined", "Could not find dynamic Child KPIs" },
                new[] { -5, 5, 4 }.Select(p => ds.GetChildKPIList(Client, p)).Where(l => !l.Status).Select(l => l.ErrorMessages["valChildKPIList"]));
        }

        [Fact]
        public void CRM11_RenewalsForecastAndSummary()
        {
            int client = -200000 - new Random().Next(1000000);
            DateTime nextMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(20);
            KpiMember(client, DateTime.Today.AddYears(-2), true, DateTime.Today, DateTime.Today);
            KpiMember(client, DateTime.Today.AddYears(-1), true, nextMonth);
            var ds = new CRMDashboardDS(User, null);

            Assert.Equal(new object[] { 1, 1 }, Metrics(ds.GetKPIItemSimple(5, client, null, null), 3, 10));
            Assert.Equal(new object[] { 1, 1, 1, 1, 0 }, Metrics(ds.GetKPIItemSimple(6, client, null, null), 3, 4, 5, 6, 7));
            Assert.Equal(new object[] { 1, 1 }, Metrics(ds.GetKPIItemSimple(7, client, null, null), 3, 6));
            Assert.True(ds.GetKPIItemSimple(7, null, null, null).Status);
            Assert.Equal(new object[] { 2, 2 }, Metrics(ds.GetKPIItemSimple(8, client, null, null), 7, 8));
            Assert.Equal(new object[] { 1, 1 }, Metrics(ds.GetKPIItemSimple(9, client, null, null), 7, 8));
            Assert.Equal(new object[] { 50, 50, 0 }, Metrics(ds.GetKPIItemSimple(10, client, null, null), 7, 8, 3));
            Assert.Throws<EasyLinkException>(() => ds.GetKPIItemSimple(-5, client, null, null));
            Assert.Equal("1 Week", ds.GetKPIHeader(KPIMode.Forecasting).Data["3"]);
            Assert.Equal(new object[] { "Open Total", 8 }, ds.GetKPIHeader(KPIMode.RenewalSummary).Data.Values.Skip(5).ToArray());
        }

        [Fact]
        public void CRM11_RenewalForecastQueryAndThreshold()
        {
            DateTime day = new DateTime(2400, 1, 1).AddDays(new Random().Next(36500));
            KpiMember(Other, day.AddYears(-1), true, day);
            KpiMember(Other, day.AddYears(-1), true, day.AddDays(35));
            KpiMember(Other, day.AddYears(-1), true, day.AddDays(36));
            Assert.Equal(new object[] { 1, 2, "35" }, new CRMDashboardDS(User, null).QueryRenewalForecast(Other, day, day.AddDays(1)).Data.Values.ToArray());
            Assert.Throws<InvalidOperationException>(() => new CRMDashboardDS(User, null).QueryRenewalForecast(null, day, day));
            using var uow = new UoW();
            var es = new MemberKPIES(uow);
            Assert.Equal(-35, es.GetRenewalDateThresholdOffset(MemberKPIES.RenewalForcastMode.EnteringRenewal, Other));
            Assert.Throws<EasyLinkException>(() => es.GetRenewalDateThresholdOffset((MemberKPIES.RenewalForcastMode)3, Other));
        }

        [Fact]
        public void CRM3_GridMetadataCustomData()
        {
            var dto = NewMember(Unique("M"), 1, 2);
            dto.CustomField = new List<EasyLinkKVP<string, string>> { new EasyLinkKVP<string, string> { Key = "Pets", Value = "Dog" } };
            Member created = new MemberDS(User, null).CreateMemberSubscription(dto, User, false);
            var ds = new MemberDS(User, null);
            int firstProduct = Products(created.ID)[0].ID;

            var grid = ds.GetMemberProductGridSource(created.ID, null, null).OrderBy(g => g.ID).ToList();
            Assert.Equal(new[] { "Home Assist", "Landlord Assist" }, grid.Select(g => g.ClientProductName).ToArray());
            Assert.Equal("10 King Street Newtown NSW 2042", grid[0].Address);
            Assert.All(grid, g => { Assert.Equal("Pending", g.ClientStatusName); Assert.Equal("EasyLink User", g.Source); });
            Assert.Empty(ds.GetMemberProductGridSource(created.ID, true, null));
            Assert.Single(ds.GetMemberProductGridSource(created.ID, false, firstProduct));

            var meta = ds.GetSubscriptionMetaData(created.ID, new List<EasyLinkKVP<int, string>> { new EasyLinkKVP<int, string> { Key = firstProduct, Value = "New" } });
            Assert.Equal(created.ClientMemberNumber, meta.ClientMemberNo);
            Assert.Equal("New", meta.Products.Single(p => p.SubscriptionProductID == firstProduct).ChangeStatus);
            Assert.Equal(2, meta.Addresses.Count);
            Assert.Null(ds.GetSubscriptionMetaData(-1, null));

            var custom = ds.GetSubscriptionCustomData(created.ID);
            Assert.Contains("Dog", custom.MemberData.CustomData);
            Assert.Equal(2, custom.Products.Count);
            Assert.Equal(2, custom.Addresses.Count);
        }

        [Fact]
        public void CRM1_ValidationLookups()
        {
            var billing = CRMAS.CheckBillingTypesExist(new List<int> { 1, 3, 99 });
            Assert.True(billing[1].Key && billing[1].Value);
            Assert.True(billing[3].Key && !billing[3].Value);
            Assert.False(billing[99].Key);
            var occupance = CRMAS.CheckAddressOccupanceTypesExist(new List<int> { 2, 99 });
            Assert.True(occupance[2]);
            Assert.False(occupance[99]);
            Assert.Equal(2, CRMAS.FindAddressOccupanceType("tenant"));
            Assert.Null(CRMAS.FindAddressOccupanceType("Squatter"));

            Assert.Equal(2, EasyBuildAS.FindSalutationID("ms"));
            Assert.Null(EasyBuildAS.FindSalutationID("Admiral"));
            Assert.Equal(1, EasyBuildAS.FindSuburbID("newtown", "2042"));
            Assert.Null(EasyBuildAS.FindSuburbID("Newtown", "3065"));
            var streets = EasyBuildAS.FindStreetTypes(new List<string> { "Road", "Boulevard" });
            Assert.Equal(2, streets["Road"]);
            Assert.False(streets.ContainsKey("Boulevard"));
        }
    }
}
