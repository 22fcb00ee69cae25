using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DomainObjectServices.CRM;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkGlobals;
using Xunit;

namespace EasyLinkBusiness.Tests
{
    /// <summary>
    /// CRM jobs (CRM-1 .. CRM-11) through their entry points against the PostgreSQL stand-in; client 1373 (SYNOTIA) has its
    /// membership statuses and products in db/40_reference_data.sql
    /// </summary>
    public class CrmJobTests
    {
        const int Client = ApiClientCodes.CLIENTCODE_SYNOTIA;
        const int User = 7;

        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        static AddMemberAddressDTO Address(string number, string street, int suburbID, string mnemonic)
        {
            return new AddMemberAddressDTO { StreetNumber = number, StreetName = street, StreetTypeID = 1, SuburbID = suburbID, Mnemonic = mnemonic, BillingAddressType = Enums.MemberBillingAddressType.MailingAddress, OccupanceType = Enums.MemberAddressOccupanceType.Member };
        }

        static CreateMemberDTO NewMember(string memberNo, params int[] productIDs)
        {
            var dto = new CreateMemberDTO { SalutationID = 1, FirstName = "Grace", LastName = Unique("Hopper"), ClientMemberNumber = memberNo, Email = "grace@example.com", Phone = "0299990000", ClientCompanyID = Client, MemberSourceID = (int)Enums.MemberSource.EasyLinkUser, ClientMembershipLevel = "Gold", ProductPortfolio = new List<AddMemberProductDTO>(), BillingAddress = new AddMemberAddressDTO { UnstructuredAddress = "PO Box 1, Newtown NSW 2042" } };
            char mnemonic = 'A';
            foreach (int productID in productIDs)
            {
                dto.ProductPortfolio.Add(new AddMemberProductDTO { ProductID = productID, MemberSourceID = dto.MemberSourceID, JoinDate = DateTime.Today, MembershipRenewalDate = DateTime.Today.AddYears(1), Mnemonic = mnemonic.ToString(), Addresses = new List<AddMemberAddressDTO> { Address((10 + mnemonic).ToString(), "King", 1, mnemonic.ToString()) } });
                mnemonic++;
            }
            return dto;
        }

        static Member CreateMember(bool activate, params int[] productIDs)
        {
            return new MemberDS(User, null).CreateMemberSubscription(NewMember(Unique("M"), productIDs), User, activate);
        }

        [Fact]
        public void CRM1_CRM3_CreatedMemberReadsBackWithProductsAddressesAndBilling()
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
    }
}
