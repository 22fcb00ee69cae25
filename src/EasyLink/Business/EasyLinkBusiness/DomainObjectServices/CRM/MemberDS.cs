using System;
using System.Linq;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using System.Linq.Expressions;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.CRM;
using System.Data.Entity;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DomainObjectServices.CRM {
    public partial class MemberDS {
        public MemberProduct LookupSubscriptionProductByJob(int clientCompanyID, string memberNo, int suburbID, string addressLine1) {
            if (clientCompanyID == 0 || suburbID == 0 || string.IsNullOrWhiteSpace(memberNo) || string.IsNullOrWhiteSpace(addressLine1))
                return null;
            using (var uow = new UnitOfWorkMC()) {
                var repMember = new DataAccess.Repository.CRM.MemberRepository(uow);
                int memberID = repMember.FindMemberQueryByClientCompanyMemberNo(clientCompanyID, memberNo).Select(m => m.ID).FirstOrDefault();
                if (memberID == 0)
                    return null;
                var repAddress = new DataAccess.Repository.CRM.vw_AddressRepository(uow);
                int? memberProductID = repAddress.GetQuery().Where(a => a.MemberID == memberID && a.ProductStatus && a.SuburbID == suburbID && a.AddressLine1.Equals(addressLine1, StringComparison.CurrentCultureIgnoreCase)).Select(a => a.MemberProductID).FirstOrDefault();
                if (!memberProductID.HasValue) {
                    memberProductID = repAddress.GetQuery().Where(a => a.MemberID == memberID && a.SuburbID == suburbID && a.AddressLine1.Equals(addressLine1, StringComparison.CurrentCultureIgnoreCase)).Select(a => a.MemberProductID).FirstOrDefault();
                }
                if (!memberProductID.HasValue)
                    return null;
                var repMemberProduct = new DataAccess.Repository.CRM.MemberProductRepository(uow);
                return repMemberProduct.getEntityByID(memberProductID.Value);
            }
        }

        public Member GetSubscriberByJobID(int jobID) {
            if (jobID == 0)
                return null;
            using (var uow = new UnitOfWorkMC()) {
                var rep = new DataAccess.Repository.CRM.MemberJobRepository(uow);
                MemberJob mj = rep.GetMemberJobByJobID(jobID);
                if (mj == null)
                    return null;
                return mj.Member;
            }
        }

        public MemberJob BindJobToSubscription(int jobID, int memberID, int memberProductID) {
            MemberJob mj;
            string note = "Successfully link job to subscription for {0} member {1} on product {2}";
            using (var uow = new UnitOfWorkMC()) {
                var es = new EntityServices.CRM.MemberJobES(uow);
                mj = es.Add(jobID, null, memberID, null, memberProductID, this.mUserID.Value);
                //Now get the client company 
                var repJob = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(uow);
                int ccID = repJob.GetQueryByID(jobID).Where(j => j.ClientCompanyID.HasValue).Select(j => j.ClientCompanyID.Value).FirstOrDefault();
                var repMember = new EasyLinkBusiness.DataAccess.Repository.CRM.MemberRepository(uow);
                string memberClientID = repMember.GetQueryByID(memberID).Select(m => m.ClientMemberNumber).FirstOrDefault();
                var repMemberProduct = new EasyLinkBusiness.DataAccess.Repository.CRM.MemberProductRepository(uow);
                string mnemonic = repMemberProduct.GetQueryByID(memberProductID).Select( mp => mp.Mnemonic).FirstOrDefault();
                EasyLinkBusiness.EntityServices.Job.JobNoteES esJobNote = new EasyLinkBusiness.EntityServices.Job.JobNoteES(uow);
                esJobNote.CreateNewNote(jobID, string.Format(note,
                    EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetName(ccID),
                    memberClientID,
                    mnemonic), EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(this.mUserID.Value), JobNoteTypes.MemberSubscriptionJobLinkingNote);
                uow.SaveAllChanges();
            }
            return mj;
        }

        public MemberJob IsJobBoundToSubscription(int jobID) {
            using (var uow = new UnitOfWorkMC()) {
                var rep = new DataAccess.Repository.CRM.MemberJobRepository(uow);
                return rep.GetMemberJobByJobID(jobID);
            }
        }

        public string GetSubscriptionJobEmailAddressesByJob(int jobID) {
            using (var uow = new UnitOfWorkMC()) {
                var repJob = new DataAccess.Repository.CRM.MemberJobRepository(uow);
                MemberJob mj = repJob.GetMemberJobByJobID(jobID);
                if (mj == null)
                    return string.Empty;
                string toAddress = string.Empty;
                MemberProduct mp = mj.MemberProduct;
                var subscriptionProduct = mp.MenuClientSubscriptionProduct;
                if (subscriptionProduct.EmailCompletionToPropertyManager & subscriptionProduct.Status) {
                    var repPM = new DataAccess.Repository.CRM.ProductManagerRepository(uow);
                    var list = repPM.GetQuery().Where(pm => pm.Status && pm.ProductID == subscriptionProduct.ID && pm.Email != null).Select(pm => pm.Email).ToList();
                    foreach (var s in list)
                        toAddress += s + ";";
                    if (toAddress.Length >= 1)
                        toAddress = toAddress.Substring(0, toAddress.Length - 1);
                }

                var memberAddressList = mp.MemberAddress.ToList();
                string toSubscriber = string.Empty;
                if (memberAddressList.Count == 1) {
                    var memberAddresstype = memberAddressList.First().MenuAddressOccupanceType;
                    if (memberAddresstype.EmailCompletionToSubscriber){
                        toSubscriber = mp.Member.Email;
                    }
                }

                if (string.IsNullOrWhiteSpace(toAddress) && string.IsNullOrWhiteSpace(toSubscriber)) {
                    return string.Empty;
                }

                return (";" + toAddress + (string.IsNullOrWhiteSpace
                    (toSubscriber)
                    ? string.Empty
                    : (";" + toSubscriber))).Replace(";;", ";");

            }
        }

    }
}
