using System;
using System.Linq;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using UOWPatternLib;
using Microsoft.VisualBasic;
using EasyLinkGlobals;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class MemberProductES : EntityServiceMC<MemberProduct>
    {
        public MemberProductES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        private MemberProduct GetByID(int memberProductID)
        {
            var repository = new MemberProductRepository(unitOfWork);
            return repository.getEntityByID(memberProductID);
        }

        protected internal MemberProduct AddProductToMember(Member member,
                                                            int memberID,
                                                            DTO.CRM.AddMemberProductDTO prodData,
                                                            int userID,
                                                            bool activateImmediately)
        {
            if (member == null)
            {
                var memberRepo = new MemberRepository(unitOfWork);
                member = memberRepo.getEntityByID(memberID);
            }
            if (member == null)
                throw new NullReferenceException("Member not found to add product to: " + memberID);
            var newProd = new MemberProduct();
            {
                newProd.AcceptedProductTandC = prodData.AcceptProductTC;
                newProd.AlertWhenInArea = false;
                newProd.ApplicationID = 1;
                newProd.ClientReferrerCode = prodData.ClientReferrerCode;
                newProd.ClientStatusID = prodData.ClientStatusID;
                newProd.ClientSubscriptionProductID = prodData.ProductID;
                newProd.CoSigner = Strings.Left(prodData.Cosigner, 100);
                newProd.CustomField = EasyLinkKVPHelper.Serialize(prodData.CustomField);
                newProd.InsertedByID = userID;
                newProd.InsertedDate = DateTime.Now;
                newProd.JoinedAtIncident = prodData.JoinedAtIncident;
                newProd.Member = member;
                newProd.Mnemonic = Strings.Left(prodData.Mnemonic, 10);
                newProd.ReferralSourceID = prodData.ReferralSourceID;
                newProd.SourceID = prodData.MemberSourceID;
                if (activateImmediately)
                {
                    newProd.Status = true;
                    newProd.JoinDate = prodData.JoinDate;
                }
                else
                {
                    newProd.Status = false;
                    newProd.JoinDate = null;
                }
                newProd.MembershipRenewalDate = prodData.MembershipRenewalDate;
            }

            member.MemberProduct.Add(newProd);
            return newProd;
        }

        protected internal MemberProduct UpdateMemberProduct(MemberProduct memberProduct,
                                                             int memberProductID,
                                                             int userID,
                                                             EasyLinkGlobals.Enums.MemberSource sourceID,
                                                             DTO.CRM.UpdateMemberProductDTO updateableProduct)
        {
            if (memberProduct == null)
                memberProduct = GetByID(memberProductID);
            if (memberProduct == null)
                throw new NullReferenceException("Could not find member product for ID : " + memberProductID);

            bool isDataChanged = false;

            string oldVal = string.Empty;
            string newVal = string.Empty;
            string mnem = string.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? string.Empty : " " + memberProduct.Mnemonic;

            if (!string.IsNullOrWhiteSpace(updateableProduct.ClientReferrerCode))
            {
                if (!updateableProduct.ClientReferrerCode.Equals(memberProduct.ClientReferrerCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    isDataChanged = true;
                    AddAuditRecordToProduct("Member Product" + mnem, "Client Referrer Code",
                                                memberProduct.ID, memberProduct.ClientReferrerCode,
                                                updateableProduct.ClientReferrerCode, userID, "Client Update");
                    memberProduct.ClientReferrerCode = updateableProduct.ClientReferrerCode;
                }
            }

            if (!string.IsNullOrWhiteSpace(updateableProduct.Cosigner))
            {
                if (!updateableProduct.Cosigner.Equals(memberProduct.CoSigner, StringComparison.CurrentCultureIgnoreCase))
                {
                    isDataChanged = true;
                    AddAuditRecordToProduct("Member Product" + mnem, "Cosigner",
                                            memberProduct.ID, memberProduct.CoSigner,
                                            updateableProduct.Cosigner, userID, "Client Update");
                    memberProduct.CoSigner = updateableProduct.Cosigner;
                }
            }

            if (updateableProduct.CustomField != null)
            {
                if (memberProduct.CustomField == null)
                {
                    memberProduct.CustomField = EasyLinkGlobals.EasyLinkKVPHelper.Serialize(updateableProduct.CustomField);
                    isDataChanged = true;
                }
                else
                {
                    var storedKVPList = EasyLinkGlobals.EasyLinkKVPHelper.Deserialize(memberProduct.CustomField);
                    bool isCFDataChanged = false;
                    foreach (var kvp in updateableProduct.CustomField)
                    {
                        var cv = storedKVPList.Where(cd => cd.Key == kvp.Key).FirstOrDefault();
                        if (cv == null)
                        {
                            storedKVPList.Add(kvp);
                            isCFDataChanged = true;
                        }
                        else
                        {
                            if (cv.Value != kvp.Value)
                            {
                                cv.Value = kvp.Value;
                                isCFDataChanged = true;
                            }
                        }
                    }
                    if (isCFDataChanged)
                    {
                        memberProduct.CustomField = EasyLinkGlobals.EasyLinkKVPHelper.Serialize(storedKVPList);
                        isDataChanged = true;
                    }
                }

            }

            if (updateableProduct.JoinDate.HasValue)
            {
                if (!memberProduct.JoinDate.HasValue ||
                    DateTime.Compare(updateableProduct.JoinDate.Value, memberProduct.JoinDate.Value) != 0)
                {
                    oldVal = memberProduct.JoinDate.HasValue ? memberProduct.JoinDate.Value.ToString("dd MMM yyyy") : string.Empty;
                    isDataChanged = true;
                    AddAuditRecordToProduct("Member Product" + mnem, "Join Date",
                                            memberProduct.ID, oldVal,
                                            updateableProduct.JoinDate.Value.ToString("dd MMM yyyy"), userID, "Client Update");
                    memberProduct.JoinDate = updateableProduct.JoinDate.Value;
                }
            }

            if (updateableProduct.MembershipRenewalDate.HasValue)
            {
                if (!memberProduct.MembershipRenewalDate.HasValue ||
                    DateTime.Compare(updateableProduct.MembershipRenewalDate.Value, memberProduct.MembershipRenewalDate.Value) != 0)
                {
                    oldVal = memberProduct.MembershipRenewalDate.HasValue ?
                        memberProduct.MembershipRenewalDate.Value.ToString("dd MMM yyyy") : string.Empty;
                    isDataChanged = true;
                    AddAuditRecordToProduct("Member Product" + mnem, "Renewal Date",
                                            memberProduct.ID, oldVal,
                                            updateableProduct.MembershipRenewalDate.Value.ToString("dd MMM yyyy"), userID, "Client Update");
                    memberProduct.MembershipRenewalDate = updateableProduct.MembershipRenewalDate.Value;
                }
            }

            if (updateableProduct.ProductID.HasValue)
            {
                if (memberProduct.ClientSubscriptionProductID != updateableProduct.ProductID.Value)
                {
                    oldVal = EHAProductConfigurationAS.GetProductName(memberProduct.ClientSubscriptionProductID);
                    newVal = EHAProductConfigurationAS.GetProductName(updateableProduct.ProductID.Value);
                    AddAuditRecordToProduct("Member Product" + mnem, "Club Subscription Product",
                                            memberProduct.ID, oldVal,
                                            newVal, userID, "Client Update");
                    memberProduct.ClientSubscriptionProductID = updateableProduct.ProductID.Value;
                    isDataChanged = true;
                }
            }

            return isDataChanged ? memberProduct : null;
        }

        protected internal MemberAudit AddAuditRecordToProduct(string tableName, string columnName,
                                                               int keyValue, string oldValue, string newValue,
                                                               int UserID, string process)
        {
            var mType = new MemberAuditES(unitOfWork);
            return mType.AddNewAuditRecord(tableName, columnName, keyValue, oldValue, newValue, UserID, process);
        }
    }
}
