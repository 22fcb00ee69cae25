using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DTO.CRM;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.Utilities;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public partial class MemberDS
    {
        #region Methods

        public SubscriptionMetaDataDTO GetSubscriptionMetaData(int memberID, List<EasyLinkKVP<int, string>> changeStatusProductList)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberRepository memberRepository = new MemberRepository(uow);
                MemberProductRepository memberProductRepository = new MemberProductRepository(uow);
                var memberDetails = memberRepository.GetQueryByID(memberID).Select(m => new { ID = m.ID, ClientMemberNumber = m.ClientMemberNumber, ClientCompanyID = m.ClientCompanyID }).FirstOrDefault();
                if (memberDetails == null)
                    return null;
                SubscriptionMetaDataDTO returnDTO = new SubscriptionMetaDataDTO();
                returnDTO.MemberID = memberDetails.ID;
                returnDTO.ClientMemberNo = memberDetails.ClientMemberNumber;
                returnDTO.ClientCompanyID = memberDetails.ClientCompanyID;
                returnDTO.Products = memberProductRepository.GetQuery().Where(p => p.MemberID == memberID).Select(p => new ProductMetaDataDTO()
                {
                    SubscriptionProductID = p.ID,
                    ProductID = p.ClientSubscriptionProductID,
                    RenewalDate = p.MembershipRenewalDate,
                    ClientStatusID = p.ClientStatusID
                }).ToList();
                if (changeStatusProductList != null)
                {
                    foreach (EasyLinkKVP<int, string> product in changeStatusProductList)
                    {
                        ProductMetaDataDTO pc = returnDTO.Products.Find(p => p.SubscriptionProductID == product.Key);
                        if (pc != null)
                            pc.ChangeStatus = product.Value;
                    }
                }
                returnDTO.Addresses = memberRepository.GetMemberAddressQuery().Where(a => a.MemberID == memberID).Select(a => new AddressMetaDataDTO()
                {
                    AddressID = a.ID,
                    Mnemonic = a.Mnemonic,
                    ProductID = a.MemberProductID,
                    DeliveryProductID = a.DeliveryPointID
                }).ToList();

                var clientProductLookup = new MenuClientSubscriptionProductRepository(uow);
                returnDTO.ProductLookup = clientProductLookup.GetQueryByClient(memberDetails.ClientCompanyID).ToList();
                var clientMembershipStatusLookup = new MenuClientMembershipStatusRepository(uow);
                returnDTO.ClientStatusLookup = clientMembershipStatusLookup.GetQueryByClientCompanyID(memberDetails.ClientCompanyID).Select(s => new EasyLinkKVP<int, string>() { Key = s.ID, Value = s.ClientStatus }).ToList();
                return returnDTO;
            }
        }

        public MemberCancelOutcome CancelMemberSubscription(int memberID, ref List<EasyLinkKVP<int, string>> memberProductIDs, int userClientID, Enums.MemberSource sourceID,
            bool validateUserClient = true)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberRepository memberRepo = new MemberRepository(uow);
                MemberProductRepository memberProRepo = new MemberProductRepository(uow);
                MemberES memberES = new MemberES(uow);
                Member mMember = memberRepo.getEntityByID(memberID);
                if (mMember == null)
                {
                    return MemberCancelOutcome.FAILURE;
                }

                if (validateUserClient)
                {
                    if (mMember.ClientCompanyID != userClientID)
                    {
                        return MemberCancelOutcome.CLIENT_MISMATCH;
                    }
                }

                MenuClientMembershipStatus defaultCancelState = EHAProductConfigurationAS.GetDefaultCancelState(mMember.ClientCompanyID);
                if (defaultCancelState == null)
                    throw new NullReferenceException("Default Cancel Client Status not configured for client: " + mMember.ClientCompanyID);

                List<int> productIDs = memberProductIDs.Select(pID => pID.Key).ToList();
                List<MemberProduct> mProducts = memberProRepo.GetQuery().Where(p => productIDs.Contains(p.ID)).Include(m => m.MenuClientMembershipStatus).Include(m => m.MemberAddress).ToList();
                if (mProducts.Count != memberProductIDs.Count)
                {
                    return MemberCancelOutcome.INCORRECT_SUBSCRIPTIONS;
                }

                EasyLinkKVP<string, int> requesterSource = ConfigurationAS.GetSourceNameAndApplicationIDBySourceID(sourceID);
                bool aProductIsCancelled = false;
                foreach (MemberProduct product in mProducts)
                {
                    if (product.MemberID != mMember.ID)
                        return MemberCancelOutcome.MEMBER_CLIENT_MISMATCH;
                    if (product.Status || product.ClientStatusID == null || product.ClientStatusID.Value != defaultCancelState.ID)
                    {
                        aProductIsCancelled = true;
                        EasyLinkKVP<int, string> productStatusToUpdate = memberProductIDs.Find(item => item.Key == product.ID);
                        if (productStatusToUpdate != null)
                            productStatusToUpdate.Value = "Cancel";
                        MemberProduct newProduct = memberES.CancelSubscription(mMember, mMember.ID, product, product.ID, mUserID.Value, defaultCancelState);
                        if (requesterSource != null)
                            memberES.AddNote(mMember.ID, product.ID, mUserID.Value, string.Format("Member cancelled product {1} via {0}",
                            requesterSource.Key, product.Mnemonic), requesterSource.Value);
                    }
                }

                if (aProductIsCancelled)
                {
                    uow.SaveAllChanges();
                    return MemberCancelOutcome.SUCCESS;
                }
                return MemberCancelOutcome.ALREADY_CANCELLED;
            }
        }

        public MemberUnRenewOutcome UnRenewMemberSubscription(int memberID, ref List<EasyLinkKVP<int, string>> memberProductIDs, int userClientID, Enums.MemberSource sourceID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberRepository memberRepo = new MemberRepository(uow);
                MemberProductRepository memberProRepo = new MemberProductRepository(uow);
                MemberES memberES = new MemberES(uow);
                Member mMember = memberRepo.getEntityByID(memberID);

                if (mMember == null)
                {
                    return MemberUnRenewOutcome.FAILURE;
                }

                if (mMember.ClientCompanyID != userClientID)
                {
                    return MemberUnRenewOutcome.CLIENT_MISMATCH;
                }

                List<int> productIDs = memberProductIDs.Select(pID => pID.Key).ToList();

                List<MemberProduct> mProducts = memberProRepo.GetQuery().Where(p => productIDs.Contains(p.ID)).Include(m => m.MenuClientMembershipStatus).ToList();
                if (mProducts.Count != memberProductIDs.Count)
                {
                    return MemberUnRenewOutcome.INCORRECT_SUBSCRIPTIONS;
                }

                EasyLinkKVP<string, int> requesterSource = ConfigurationAS.GetSourceNameAndApplicationIDBySourceID(sourceID);
                bool aProductIsRenewed = false;
                foreach (MemberProduct product in mProducts)
                {
                    if (product.MemberID != mMember.ID)
                        return MemberUnRenewOutcome.MEMBER_CLIENT_MISMATCH;
                    MemberRenewalRepository memberRenewalRepo = new MemberRenewalRepository(uow);
                    MemberRenewal renewal = memberRenewalRepo.GetMostRecentRenewal(product.ID);
                    if (renewal != null)
                    {
                        memberES.UnRenewSubscription(mMember, mMember.ID, product, product.ID, mUserID.Value, renewal, sourceID);
                        aProductIsRenewed = true;
                        EasyLinkKVP<int,string> statusToUpdate = memberProductIDs.Find(item => item.Key == product.ID);
                        if (statusToUpdate != null)
                            statusToUpdate.Value = "UnRenew";
                    }
                }

                if (aProductIsRenewed)
                {
                    uow.SaveAllChanges();
                    return MemberUnRenewOutcome.SUCCESS;
                }
                return MemberUnRenewOutcome.ALREADY_RENEWED;
            }
        }
        #endregion
    }
}
