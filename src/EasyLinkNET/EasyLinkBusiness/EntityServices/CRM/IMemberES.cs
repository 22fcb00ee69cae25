using System;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public interface IMemberES
    {
        MemberRenewal RenewMember(Member member, int memberID, MemberProduct memberProduct, int memberProductID, bool activate, int userID, Enums.MemberSource sourceID, Enums.Application appID, DateTime renewalDate, Enums.MemberRenewalAddressChangeType addressChangeID, bool chargeJoinFee, int subscriptionLength, MenuClientMembershipStatus activeStatus, EasyLinkKVP<string, int> sourceSettings, DateTime? overrideRenewalDate);
        Member UpdateMembershipLevelViaRenew(Member member, int memberID, int userID, Enums.MemberSource sourceID, string membershipLevel);
    }
}
