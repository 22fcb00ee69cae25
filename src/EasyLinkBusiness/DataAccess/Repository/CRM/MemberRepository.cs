using EasyLinkBusiness.CRMData;
using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberRepository : RepositoryMS<Member>, IMemberRepository
    {

        public MemberRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region queries

        public Member GetByID(int ID)
        {
            return (from _m in Context<EasyBuildClientEntities>().Member
                    where _m.ID == ID
                    select (_m)).FirstOrDefault();
        }

        public Member getEntityByID(int id)
        {
            return GetByID(id);
        }

        public IQueryable<Member> GetQueryByID(int id)
        {
            return (from _m in Context<EasyBuildClientEntities>().Member
                    where _m.ID == id
                    select (_m));
        }



        public List<int> GetClientIDList()
        {
            return (from _m in Context<EasyBuildClientEntities>().Member
                    select _m.ClientCompanyID).Distinct().ToList();
        }


        public IQueryable<MemberProduct> GetSubscriptionKPIMembers(int kpiID, int? clientID, DateTime startDate)
        {
            IQueryable<MemberProduct> results;
            results = from _mp in Context<EasyBuildClientEntities>().MemberProduct
                      where _mp.JoinDate != null && _mp.JoinDate >= (DateTime?)startDate
                      select _mp;
            if (clientID != null)
                results = from _mp in results
                          where _mp.Member.ClientCompanyID == (int)clientID
                          select _mp;

            return results;
        }

        public IQueryable<MemberProduct> GetLifetimeSubscriptionKPIMembers(int? clientID)
        {
            IQueryable<MemberProduct> results = from _mp in Context<EasyBuildClientEntities>().MemberProduct
                                                where _mp.JoinDate != null
                                                select _mp;
            if (clientID != null)
                results = from _mp in results
                          where _mp.Member.ClientCompanyID == (int)clientID
                          select _mp;
            return results;
        }


        public IQueryable<MemberRenewal> GetRenewalKPIRenewals(int? clientID, DateTime startDate)
        {
            IQueryable<MemberRenewal> results;
            results = from _mr in Context<EasyBuildClientEntities>().MemberRenewal
                      where _mr.MemberProduct.JoinDate != null
                           && _mr.InsertedDate >= startDate &&
                           _mr.IsDeleted == false
                           && _mr.ActionRequired == false
                      select _mr;
            if (clientID != null)
                results = from _mr in results
                          where _mr.Member.ClientCompanyID == (int)clientID
                          select _mr;
            return results;
        }


        public IQueryable<MemberRenewal> GetRenewalDueKPICount(int? clientID, DateTime startDate, DateTime endDate)
        {
            IQueryable<MemberRenewal> results;
            results = from _mr in Context<EasyBuildClientEntities>().MemberRenewal
                      where (clientID.HasValue == false || clientID.Value == _mr.Member.ClientCompanyID) &&
                            _mr.DateRenewalDue >= (DateTime?)startDate &&
                            _mr.DateRenewalDue <= (DateTime?)endDate &&
                            _mr.MemberProduct.Status == true &&
                            _mr.IsDeleted == false
                      select _mr;
            return results;
        }

        public IQueryable<MemberRenewal> GetRenewalPaidKPICount(int? clientID, DateTime startDate, DateTime endDate)
        {
            IQueryable<MemberRenewal> results;
            results = from _mr in Context<EasyBuildClientEntities>().MemberRenewal
                      where (clientID.HasValue == false || clientID.Value == _mr.Member.ClientCompanyID) &&
                            _mr.DateRenewalDue >= (DateTime?)startDate &&
                            _mr.DateRenewalDue <= (DateTime?)endDate &&
                            _mr.InsertedDate <= (DateTime?)endDate &&
                            _mr.MemberProduct.Status == true &&
                            _mr.IsDeleted == false
                      select _mr;
            return results;
        }

        public IQueryable<MemberRenewal> GetLastCurrentRenewal(int? clientID)
        {
            var renewalSet = Context<EasyBuildClientEntities>().MemberRenewal;
            IQueryable<MemberRenewal> renewals = from _mr in renewalSet
                                                 where _mr.IsDeleted == false &&
                                                       _mr.ActionRequired == false &&
                                                       _mr.MemberProduct.Status == true &&
                                                       _mr.MemberProduct.JoinDate.HasValue &&
                                                       renewalSet.Where(_filter => _filter.IsDeleted == false && _filter.ActionRequired == false)
                                                                 .GroupBy(_filter => _filter.MemberProductID, _filter => _filter, (MemberProductID, g) =>
                                                                 new
                                                                 {
                                                                     MemberProductID = MemberProductID,
                                                                     g = g
                                                                 })
                                                                 .Select(grp => grp.g.Max(p => p.ID))
                                                                 .Contains(_mr.ID)
                                                 select _mr;

            if (clientID != null)
                renewals = from r in renewals
                           where r.Member.ClientCompanyID == (int)clientID
                           select r;

            return renewals;
        }


        public IQueryable<MemberProduct> GetRenewalForecast(int? clientID, DateTime threshold, int offset)
        {
            threshold = threshold.AddDays(0 - offset);
            IQueryable<MemberProduct> results;
            results = from _mp in Context<EasyBuildClientEntities>().MemberProduct
                      where _mp.JoinDate.HasValue && _mp.MembershipRenewalDate.HasValue && _mp.MembershipRenewalDate.Value >= threshold
                      select _mp;
            if (clientID != null)
                results = from p in results
                          where p.Member.ClientCompanyID == (int)clientID
                          select p;
            return results;
        }

        public IQueryable<MemberProduct> GetActiveSubscriptions(int? clientID)
        {
            IQueryable<MemberProduct> results;
            results = from _mp in Context<EasyBuildClientEntities>().MemberProduct
                      where _mp.Status == true && _mp.JoinDate.HasValue
                      select _mp;
            if (clientID != null)
                results = from p in results
                          where p.Member.ClientCompanyID == (int)clientID
                          select p;
            return results;
        }

        public IQueryable<MemberProduct> GetFirstYearSubscriptions(int? clientID)
        {
            IQueryable<MemberProduct> results;
            results = from _mp in Context<EasyBuildClientEntities>().MemberProduct
                      where _mp.Status == true && _mp.JoinDate.HasValue &&
                            _mp.MemberRenewal.Any() == false
                      select _mp;
            if (clientID != null)
                results = from p in results
                          where p.Member.ClientCompanyID == (int)clientID
                          select p;
            return results;
        }

        public IQueryable<MemberProduct> GetRenewalSubscriptions(int? clientID)
        {
            IQueryable<MemberProduct> results;
            results = from _mp in Context<EasyBuildClientEntities>().MemberProduct
                      where _mp.Status == true && _mp.JoinDate.HasValue &&
                            _mp.MemberRenewal.Any() == true
                      select _mp;
            if (clientID != null)
                results = from p in results
                          where p.Member.ClientCompanyID == (int)clientID
                          select p;
            return results;
        }

        public IQueryable<Member> SearchForMembersQuery(string search,
            int? clientCompanyID,
            int? productID,
            bool? statusFilter,
            DateTime? insertedStartDate,
            DateTime? insertedEndDate)
        {
            IQueryable<Member> results = GetQuery();

            if (clientCompanyID != null)
                results = from m in results
                          where m.ClientCompanyID == (int)clientCompanyID
                          select m;
            if (productID != null)
                results = from m in results
                          where m.MemberProduct.Any(mp => (int)mp.ClientSubscriptionProductID == (int)productID)
                          select m;
            if (statusFilter != null)
                results = from m in results
                          where m.MemberProduct.Any(mp => mp.Status == (bool)statusFilter)
                          select m;

            if (insertedStartDate != null)
                results = from m in results
                          where m.InsertedDate != null &&
                                m.InsertedDate.Value > insertedStartDate.Value
                          select m;

            if (insertedEndDate != null)
            {
                DateTime adjustedEndDate = insertedEndDate.Value.AddDays(1);
                results = from m in results
                          where m.InsertedDate != null &&
                                m.InsertedDate.Value < adjustedEndDate
                          select m;
            }

            if (!string.IsNullOrWhiteSpace(search))
            {
                search = search.Trim();
                var searchTerms = search.Split(Convert.ToChar(" ")).ToList();

                if (searchTerms.Count == 1)
                    results = from m in results
                              where m.FirstName.IndexOf(search) >= 0 ||
                                  m.LastName.IndexOf(search) >= 0 ||
                                  m.ClientMemberNumber.IndexOf(search) >= 0
                              select m;
                else
                    foreach (var term in searchTerms)
                        results = from m in results
                                  where m.FirstName.IndexOf(term) >= 0 ||
                                     m.LastName.IndexOf(term) >= 0 ||
                                     m.ClientMemberNumber.IndexOf(term) >= 0
                                  select m;
                
            }
            return results;
        }


        public IQueryable<Member> TriageForMembersQuery(string search, int clientCompanyID, bool activeProductsOnly)
        {
            IQueryable<Member> results = GetQuery();

            results = from m in results
                      where m.ClientCompanyID == (int)clientCompanyID
                      select m;
            if (activeProductsOnly)
                results = from m in results
                          where m.MemberProduct.Any(mp => mp.Status == (bool)true)
                          select m;

            if (!string.IsNullOrWhiteSpace(search))
            {
                search = search.Trim();
                var searchTerms = search.Split(Convert.ToChar(" ")).ToList();

                if (searchTerms.Count == 1)
                    results = from m in results
                              where m.FirstName.IndexOf(search) >= 0 ||
                                  m.LastName.IndexOf(search) >= 0 ||
                                  m.ClientMemberNumber.IndexOf(search) >= 0
                              select m;
                else
                    foreach (var term in searchTerms)
                        results = from m in results
                                  where m.FirstName.IndexOf(term) >= 0 ||
                                     m.LastName.IndexOf(term) >= 0 ||
                                     m.ClientMemberNumber.IndexOf(term) >= 0
                                  select m;

            }
            return results;
        }

        public IQueryable<Member> GetByTransferItemIDQuery(int transferItemID)
        {
            return (from _ti in Context<EasyBuildClientEntities>().MemberTransfer
                    where _ti.TransferItemID == transferItemID                   
                    select (_ti.Member));
        }


        protected internal IQueryable<Member> FindMemberQueryByClientCompanyMemberNo(int clientCompanyID, string clientMemberNo)
        {
            return (from _m in Context<EasyBuildClientEntities>().Member
                    where _m.ClientCompanyID == clientCompanyID &&
                          _m.ClientMemberNumber != null &&
                          Operators.CompareString(_m.ClientMemberNumber, clientMemberNo, false) == 0
                    select (_m));
        }

        protected internal IQueryable<MemberAddress> GetMemberAddressQuery()
        {
            return (from _ma in Context<EasyBuildClientEntities>().MemberAddress
                    select (_ma));
        }

        private IQueryable<MemberProduct> GetMemberProductQuery()
        {
            var mpRepo = new MemberProductRepository(unitOfWork);
            return mpRepo.GetQuery();
        }

        public List<Member> GetMembersForExport(List<int> memberIDlist)
        {
            IQueryable<Member> results = from x in unitOfWork.context<EasyBuildClientEntities>().Member.AsNoTracking() where memberIDlist.Contains(x.ID) select x;
            return (from _m in results
                    select (_m)).Distinct().ToList();
        }

        protected internal IQueryable<Member> GetQuery()
        {
            return (from _m in Context<EasyBuildClientEntities>().Member
                    select (_m));
        }
        #endregion



    }
}
