using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.EntityServices.CRM;
using System.Data.Entity;



namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public partial class MemberDS
    {
        private int? mUserID;
        private int? mSessionID;

        public MemberDS(int? userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        public Member CreateMemberSubscription(EasyLinkBusiness.DTO.CRM.CreateMemberDTO memberData, int userID, bool activateImmediately)
        {
            if (memberData == null) throw new NullReferenceException("memberData DTO object not provided");

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                var memberES = new MemberES(unitOfWork);
                var memberProductES = new MemberProductES(unitOfWork);
                var memberBillingAddressES = new MemberBillingAddressES(unitOfWork);

                var newMember = memberES.CreateMember(memberData, userID);

                var member = EHAProductConfigurationAS.GetDefaultActiveState(memberData.ClientCompanyID);
                if (member == null) throw new NullReferenceException("Default Active Client Status not configured for client: " + memberData.ClientCompanyID);

                var activeStatusID = member.ID;

                member = EHAProductConfigurationAS.GetDefaultPendingState(memberData.ClientCompanyID);
                if (member == null) throw new NullReferenceException("Default Pending Client Status not configured for client: " + memberData.ClientCompanyID);

                var pendingStatusID = member.ID;

                foreach (var product in memberData.ProductPortfolio)
                {
                    if (activateImmediately)
                        product.ClientStatusID = activeStatusID; //If activating immediately then always set the status to the client's default active status
                    else
                    {
                        product.ClientStatusID = pendingStatusID;
                    }

                    var newMemberProduct = memberProductES.AddProductToMember(newMember, newMember.ID, product, userID, activateImmediately);

                    foreach (var address in product.Addresses)
                    {
                        memberES.AddAddressToProduct(newMember, newMember.ID, newMemberProduct, newMemberProduct.ID, address, userID);
                    }
                }

                if (newMember != null && memberData.BillingAddress != null && memberData.BillingAddress.UnstructuredAddress != null) memberBillingAddressES.AddNewBillingAddressRecord(newMember, memberData.BillingAddress.UnstructuredAddress, mUserID.Value);

                unitOfWork.SaveAllChanges();

                return newMember;
            }
        }

        public EasyLinkKVP<string, string> GetLastProductAndAddressMnemonics(int memberID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                var memberRepo = new MemberRepository(unitOfWork);
                var memberProductRepo = new MemberProductRepository(unitOfWork);

                string addressMnemonic = memberRepo.GetMemberAddressQuery().Where(a => a.MemberID == memberID).OrderByDescending(a => a.ID).Select(a => a.Mnemonic).FirstOrDefault();
                string productMnemonic = memberProductRepo.GetQuery().Where(p => p.MemberID == memberID).OrderByDescending(p=>p.ID).Select(p => p.Mnemonic).FirstOrDefault();

                if (String.IsNullOrWhiteSpace(addressMnemonic)) addressMnemonic = null;
                if (String.IsNullOrWhiteSpace(productMnemonic)) productMnemonic = null;

                return new EasyLinkKVP<string, string> { Key = productMnemonic, Value = addressMnemonic };
            }
        }

        public Enums.MemberRenewalOutcome RenewMember(int memberID, int userClientID, Enums.MemberSource sourceID, List<EasyLinkBusiness.DTO.CRM.RenewMemberProductDTO> renewingMemberProducts, string membershipLevel)
        {
            var renewingMemberProductIDs = renewingMemberProducts.Select(x => x.MemberProductID).Distinct().ToList();
            bool renewed = false;

            var applicationID = ConfigurationAS.GetApplicationIDFromSourceID(sourceID);
            if (!applicationID.HasValue) throw new EasyLinkException("Could not find application ID for provided source : " + (int)sourceID);

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                IMemberRepository memberRepository = new MemberRepository(unitOfWork);
                IMemberProductRepository memberProductRepository = new MemberProductRepository(unitOfWork);
                IMemberES memberES = new EasyLinkBusiness.EntityServices.CRM.MemberES(unitOfWork);

                var member = memberRepository.GetQueryByID(memberID).FirstOrDefault();
                if (member == null) return Enums.MemberRenewalOutcome.MemberNotFound;
                if (member.ClientCompanyID != userClientID) return Enums.MemberRenewalOutcome.UnauthorisedClient;

                var memberProducts = memberProductRepository.GetQuery()
                                                            .Where(mp => renewingMemberProductIDs.Contains(mp.ID))
                                                            .Include(mp => mp.MenuClientMembershipStatus)
                                                            .ToList();

                if (memberProducts.Count != renewingMemberProductIDs.Count) return Enums.MemberRenewalOutcome.AlreadyRenewed;

                var subscriptionPeriodMonths = EHAProductConfigurationAS.GetSubscriptionLengthMonths(member.ClientCompanyID);
                var clientStatus = EHAProductConfigurationAS.GetDefaultActiveState(member.ClientCompanyID);
                var sourceNameAndApplicationID = ConfigurationAS.GetSourceNameAndApplicationIDBySourceID(sourceID);

                foreach (var memberProduct in memberProducts)
                {
                    if (memberProduct.MemberID == member.ID)
                    {
                        var renewingMemberProduct = renewingMemberProducts.Where(y => y.MemberProductID == memberProduct.ID).First();

                        //Check whether we have enough info to renew subscription
                        if (!memberProduct.JoinDate.HasValue || !memberProduct.MembershipRenewalDate.HasValue)
                        {
                            Utilities.Logging.LogMessage(String.Format("Tried to renew member {0} product {1} who doesn't have join or renewal dates.", memberID, memberProduct.ID), mUserID, mSessionID);
                            return Enums.MemberRenewalOutcome.Other;
                        }
                        if (!memberProduct.ClientStatusID.HasValue)
                        {
                            Utilities.Logging.LogMessage(String.Format("Tried to renew member {0} product {1} who doesn't have a client status set.", memberID, memberProduct.ID), mUserID, mSessionID);
                            return Enums.MemberRenewalOutcome.Other;
                        }

                        //Check whether product qualifies for renewal given its current client status
                        if (EHAProductConfigurationAS.IsInRenewalState(memberProduct.ClientStatusID.Value, member.ClientCompanyID))
                        {
                            memberES.RenewMember(member, member.ID, memberProduct, memberProduct.ID, renewingMemberProduct.ActivateNow, mUserID.Value, sourceID, (Enums.Application)applicationID.Value, renewingMemberProduct.PassedInRenewalDate, Enums.MemberRenewalAddressChangeType.PostUpdateRenewalAddress, false, subscriptionPeriodMonths, clientStatus, sourceNameAndApplicationID, renewingMemberProduct.NewRenewalDate);
                            renewingMemberProduct.ChangeStatus = "Renew";
                            renewed = true;
                        }
                        else
                        {
                            Utilities.Logging.LogMessage(String.Format("Tried to renew member {0} product {1} who is not in renewal state.", memberID, memberProduct.ID), mUserID, mSessionID);
                        }
                    }
                    else
                    {
                        return Enums.MemberRenewalOutcome.Other;
                    }
                }

                if (!String.IsNullOrWhiteSpace(membershipLevel) && renewed)
                    if (!membershipLevel.Equals(member.ClientMembershipLevel))
                        memberES.UpdateMembershipLevelViaRenew(member, member.ID, mUserID.Value, sourceID, membershipLevel);

                if (renewed)
                {
                    unitOfWork.SaveAllChanges();
                    return Enums.MemberRenewalOutcome.Success;
                }
                else
                    return Enums.MemberRenewalOutcome.AlreadyRenewed;
            }
        }

        public Enums.MemberSubscriptionActivationOutcome ActivateSubscription(int memberID, ref List<EasyLinkKVP<int, string>> subscriptionIDs, int userClientID, Enums.MemberSource sourceID)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                var memberRepo = new MemberRepository(unitOfWork);
                var memberProductRepo = new MemberProductRepository(unitOfWork);
                var memberES = new EasyLinkBusiness.EntityServices.CRM.MemberES(unitOfWork);


                var member = memberRepo.GetQueryByID(memberID).Select(m=>new { m.ID, m.ClientCompanyID }).FirstOrDefault();
                if (member == null) return Enums.MemberSubscriptionActivationOutcome.MemberNotFound;
                if (member.ClientCompanyID != userClientID) return Enums.MemberSubscriptionActivationOutcome.UnauthorisedClient;

                var subscriptionIDList = subscriptionIDs.Select(x => x.Key).ToList();

                var memberProducts = memberProductRepo.GetQuery().Where(p => subscriptionIDList.Contains(p.ID)).Include(p => p.MenuClientMembershipStatus).ToList();
                if (memberProducts.Count != subscriptionIDs.Count) return Enums.MemberSubscriptionActivationOutcome.MemberProductNotFound;

                var clientStatus = EHAProductConfigurationAS.GetDefaultActiveState(member.ClientCompanyID);
                var subscriptionPeriodMonths = EHAProductConfigurationAS.GetSubscriptionLengthMonths(member.ClientCompanyID);

                bool changedOrActivated = false;
                bool activated = false;
                bool renewalActivated = false;

                foreach (var memberProduct in memberProducts)
                {
                    if (memberProduct.MemberID != member.ID) return Enums.MemberSubscriptionActivationOutcome.MemberProductOfWrongMember;

                    if (!memberProduct.Status && !memberProduct.JoinDate.HasValue)
                    {
                        var renewalFrom = memberProduct.MembershipRenewalDate.HasValue ? memberProduct.MembershipRenewalDate.Value : memberProduct.InsertedDate;

                        if (!memberProduct.Status) memberES.AddAuditRecordToMember("Member Product"
                            + (String.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? String.Empty : " " + memberProduct.Mnemonic), "Status", memberProduct.ID, "False", "True", mUserID.Value, "Activate Join");
                        if (memberProduct.ClientStatusID != clientStatus.ID) memberES.AddAuditRecordToMember("Member Product" + (String.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? String.Empty : " " + memberProduct.Mnemonic), "Client Status", memberProduct.ID, memberProduct.MenuClientMembershipStatus == null ? String.Empty : memberProduct.MenuClientMembershipStatus.ClientStatus, clientStatus.ClientStatus, mUserID.Value, "Activate Join");
                        var renewalTo = renewalFrom.AddMonths(subscriptionPeriodMonths);
                        memberES.AddAuditRecordToMember("Member Product" + (String.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? String.Empty : " " + memberProduct.Mnemonic), "Join Date", memberProduct.ID, "", renewalFrom.ToString("d MMM yyyy"), mUserID.Value, "Activate Join");
                        memberES.AddAuditRecordToMember("Member Product" + (String.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? String.Empty : " " + memberProduct.Mnemonic), "Membership Renewal Date", memberProduct.ID, renewalFrom.ToString("d MMM yyyy"), renewalTo.ToString("d MMM yyyy"), mUserID.Value, "Activate Join");

                        var newMemberProduct = memberES.ActivateSubscription(memberProduct, memberProduct.ID, clientStatus.ID, renewalTo);
                        if (newMemberProduct != null)
                        {
                            changedOrActivated = true;
                            activated = true;

                            var subscriptionIDItem = subscriptionIDs.Find(m => m.Key == memberProduct.ID);
                            if (subscriptionIDItem != null) subscriptionIDItem.Value = "Activate";
                        }
                    }
                    else
                    {
                        var memberRenewalRepo = new MemberRenewalRepository(unitOfWork);

                        //Renewal activation
                        var memberRenewal = memberRenewalRepo.GetMostRecentRenewal(memberProduct.ID);
                        if (memberRenewal != null)
                        {
                            if (memberRenewal.ActionRequired)
                            {
                                memberES.ActivateRenewal(memberRenewal.ID, mUserID.Value, sourceID, subscriptionPeriodMonths, clientStatus, ConfigurationAS.GetSourceNameAndApplicationIDBySourceID(sourceID));
                                changedOrActivated = true;
                                renewalActivated = true;
                                var subscriptionIDItem = subscriptionIDs.Find(m => m.Key == memberRenewal.MemberProductID);
                                if (subscriptionIDItem != null) subscriptionIDItem.Value = "Activate";
                            }
                            else
                            {
                                Utilities.Logging.LogMessage("Tried to activate renewal on member : " + memberID.ToString() + " product: " + memberProduct.ID.ToString(), mUserID, mSessionID);
                            }
                        }
                    }
                }

                // save
                if (changedOrActivated)
                {
                    unitOfWork.SaveAllChanges();

                    if (renewalActivated && activated) return Enums.MemberSubscriptionActivationOutcome.ActivatedRenewalAndJoin;
                    if (renewalActivated) return Enums.MemberSubscriptionActivationOutcome.ActivatedRenewal;
                    if (activated) return Enums.MemberSubscriptionActivationOutcome.Activated;
                    return Enums.MemberSubscriptionActivationOutcome.Unactionable;

                }
                else
                    return Enums.MemberSubscriptionActivationOutcome.Unactionable;

            }
        }

        public int? CheckMemberExists(int clientCompanyID, string clientMemberNo)
        {
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                var memberRepo = new MemberRepository(unitOfWork);
                var id = memberRepo.FindMemberQueryByClientCompanyMemberNo(clientCompanyID, clientMemberNo).Select(m => m.ID).FirstOrDefault();

                if (id != 0)
                    return id;

                return null;
            }
        }
    }
}
