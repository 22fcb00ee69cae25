using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;
using System.Data.Entity;
using CRMRepos = EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyBuildRepos = EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkRepos = EasyLinkBusiness.DataAccess.Repository.Account;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public partial class MemberDS
    {
        public GetMemberDTO GetMember(int memberID, int userClientID)
        {
            GetMemberDTO retVal = new GetMemberDTO();
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                uow.context<EasyBuildClientEntities>().Configuration.LazyLoadingEnabled = false;
                uow.context<EasyBuildCoreEntities>().Configuration.LazyLoadingEnabled = false;
                uow.context<EasyLinkEntities>().Configuration.LazyLoadingEnabled = false;
                var memberRepo = new CRMRepos.MemberRepository(uow);
                var member = memberRepo.GetQueryByID(memberID).Include(m => m.MemberAddress).Include(m => m.MemberCall).Include(m => m.MemberSession).Include(m => m.MemberJob).Include(m => m.MemberRenewal).Include(m => m.MemberPayment).Include(m => m.MemberNote).Include(m => m.MenuContactMethod).Include(m => m.MemberTransfer).Include(m => m.MemberProduct).FirstOrDefault();
                retVal.Member = member;

                if (retVal.Member == null)
                {
                    retVal.Found = false;
                    return retVal;
                }

                if (retVal.Member.ClientCompanyID != userClientID)
                {
                    retVal.Denied = true;
                    retVal.Member = null;
                    return retVal;
                }
                retVal.Found = true;
                retVal.Denied = false;

                var clientStatuses = new CRMRepos.MenuClientMembershipStatusRepository(uow);
                retVal.ClientStatuses = clientStatuses.GetQueryByClientCompanyID(retVal.Member.ClientCompanyID).ToList();

                var productLookupRep = new CRMRepos.MenuClientSubscriptionProductRepository(uow);
                retVal.ProductLookup = productLookupRep.GetQueryByClient(retVal.Member.ClientCompanyID).ToList();

                var streetTypeIDs = retVal.Member.MemberAddress.Select(_s => _s.StreetTypeID).Distinct().ToList();
                var streetTypeRepo = new EasyBuildRepos.MenuStreetTypeRepository(uow);
                retVal.StreetTypes = streetTypeRepo.GetQueryByIDList(streetTypeIDs).ToList();

                var suburbIDs = retVal.Member.MemberAddress.Select(_a => _a.SuburbID).Distinct().ToList();
                var suburbRepo = new EasyBuildRepos.MenuSuburbRepository(uow);
                retVal.Suburbs = suburbRepo.GetQueryByIDList(suburbIDs).ToList();
                var suburbStates = retVal.Suburbs;
                var stateIDs = suburbStates.Select(_s => _s.StateID).Distinct().ToList();
                var stateRepo = new EasyBuildRepos.MenuStateRepository(uow);
                retVal.States = stateRepo.GetQueryByIDList(stateIDs).ToList();

                var billAddressTypeIDs = retVal.Member.MemberAddress.Select(_a => _a.BillingAddressTypeID).Distinct().ToList();
                var billAddressTypeRepo = new CRMRepos.MenuMemberBillingAddressTypeRepository(uow);
                retVal.BillingAddressTypeLookup = billAddressTypeRepo.GetQueryByIDList(billAddressTypeIDs).Select(t => new EasyLinkKVP<int, string>() { Key = t.ID, Value = t.TypeName }).ToList();

                var occTypeIDs = retVal.Member.MemberAddress.Select(_a => _a.AddressOccupanceTypeID).Distinct().ToList();
                var occTypeRepo = new CRMRepos.MenuAddressOccupanceTypeRepository(uow);
                retVal.OccupanceTypeLookup = occTypeRepo.GetQueryByIDList(occTypeIDs).Select(o => new EasyLinkKVP<int, string>() { Key = o.ID, Value = o.Name }).ToList();

                var salutationRepo = new EasyBuildRepos.MenuSalutationRepository(uow);
                retVal.Salutation = salutationRepo.getEntityByID(retVal.Member.SalutationID);


                var auditRepo = new CRMRepos.MemberAuditRepository(uow);
                retVal.AuditTrail = auditRepo.GetQueryByMemberID(retVal.Member.ID).ToList();
                var addressIDs = retVal.Member.MemberAddress.Select(_a => _a.ID).ToList();
                retVal.AuditTrail.AddRange(auditRepo.GetQueryByAddressIdList(addressIDs).ToList());
                var memProdCR = retVal.Member.MemberProduct.Select(_p => _p.ID).ToList();
                retVal.AuditTrail.AddRange(auditRepo.GetQueryByProductIdList(memProdCR).ToList());
                var memBillAddrRepo = new CRMRepos.MemberBillingAddressRepository(uow);
                var addresses = memBillAddrRepo.GetMemberBillingAddress(memberID).ToList();
                if (addresses != null)
                {
                    List<int> billAddressIDs = addresses.Select(m => m.ID).ToList();
                    retVal.AuditTrail.AddRange(auditRepo.GetQueryByBillingAddressIdList(billAddressIDs).ToList());
                }



                retVal.ReferralCode = retVal.Member.MemberProduct.Where(_mp => !string.IsNullOrWhiteSpace(_mp.ClientReferrerCode)).Select(_mp => _mp.ClientReferrerCode).FirstOrDefault();


                var referralID = retVal.Member.MemberProduct.Where(_mp => _mp.ReferralSourceID.HasValue).Select(_mp => _mp.ReferralSourceID).FirstOrDefault();
                if (referralID.HasValue)
                {
                    var referalSourceRepo = new EasyBuildRepos.MenuReferralSourceRepository(uow);
                    retVal.ReferralSource = referalSourceRepo.GetQueryByID(referralID.Value).Select(r => r.Name).FirstOrDefault();
                }

                var transferItemIDs = retVal.Member.MemberTransfer.Select(_mt => _mt.TransferItemID).Distinct().ToList();
                var transferItemRepo = new CRMRepos.TransferItemRepository(uow);
                retVal.TransferLookup = transferItemRepo.GetQueryByIDList(transferItemIDs).Select(t => new EasyLinkKVP<int,int>(){Key=t.ID,Value=t.MenuTransferType.ID}).ToList();
                var transferTypeIDs = retVal.TransferLookup.Select(_l => _l.Value).Distinct().ToList();
                var transferTypeRepo = new CRMRepos.MenuTransferTypeRepository(uow);
                retVal.TransferTypes = transferTypeRepo.GetQueryByIDList(transferTypeIDs).ToList();

                var memNotes = retVal.Member.MemberNote.Where(_mn => _mn.ApplicationID == 1);
                List<int> userIDs = memNotes.Select(_mn => _mn.InsertedByID).Distinct().ToList();
                userIDs.AddRange(retVal.AuditTrail.Where(_a => _a.ApplicationID == 1).Select(_a => _a.InsertedByID).Distinct());
                userIDs = userIDs.Distinct().ToList();
                var userRepo = new EasyLinkRepos.UserRepository(uow);
                retVal.EasyLinkUsers = userRepo.GetQueryByIDList(userIDs).Select(u => new EasyLinkKVP<int,string>() { Key=u.ID,Value=u.FirstName+" "+u.LastName }).ToList();

                var memNotes6 = retVal.Member.MemberNote.Where(_mn => _mn.ApplicationID == 6);
                userIDs = memNotes6.Select(_mn => _mn.InsertedByID).Distinct().ToList();
                userIDs.AddRange(retVal.AuditTrail.Where(_a => _a.ApplicationID == 6).Select(_a => _a.InsertedByID).Distinct());
                userIDs = userIDs.Distinct().ToList();
                var userRepoBuild = new CRMRepos.ClientUserRepository(uow);
                retVal.PortalUsers = userRepoBuild.GetQueryByIDList(userIDs).Select(u => new EasyLinkKVP<int, string>() { Key = u.ID, Value = u.FirstName + " " + u.LastName }).ToList();


                var memNotes2 = retVal.Member.MemberNote.Where(_mn => _mn.ApplicationID == 2);
                userIDs = memNotes2.Select(_mn => _mn.InsertedByID).Distinct().ToList();
                userIDs.AddRange(retVal.AuditTrail.Where(_a => _a.ApplicationID == 2).Select(_a => _a.InsertedByID).Distinct());
                userIDs = userIDs.Distinct().ToList();
                var userRepoProducer = new EasyBuildRepos.EmployeeRepository(uow);
                retVal.EasyBuildUsers = userRepoProducer.GetQueryByIDList(userIDs).Select(e => new EasyLinkKVP<int, string>() { Key = e.RecordID, Value = e.FirstName+" "+e.LastName }).ToList();

                if (retVal.Member.CustomField != null)
                    retVal.SubscriberCustomFields = EasyLinkKVPHelper.Deserialize(retVal.Member.CustomField);

                retVal.ProductCustomFields = new Dictionary<int, List<EasyLinkKVP<string, string>>>();
                foreach (MemberProduct mem in retVal.Member.MemberProduct)
                {
                    if (mem.CustomField != null)
                        retVal.ProductCustomFields.Add(mem.ID, EasyLinkKVPHelper.Deserialize(mem.CustomField));
                }

                var memBillAddrRepo2 = new CRMRepos.MemberBillingAddressRepository(uow);
                var defaultBillingAddress = memBillAddrRepo2.GetQueryByMemberID(memberID);
                if (defaultBillingAddress != null)
                {
                    retVal.UnstructuredAddress = defaultBillingAddress.UnstructuredAddress;
                }

            }
            return retVal;
        }
    }
}
