using System;
using System.Collections.Generic;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;
using System.Data.Entity;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MemberProductRepository : RepositoryMS<MemberProduct>, IMemberProductRepository
    {
        public MemberProductRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MemberProduct getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MemberProduct> GetQueryByID(int id)
        {
            return GetQuery().Where(mp => mp.ID == id);
        }

        public List<EasyLinkListItem> GetMemberProductsByMemberIDForDDL(int memberID)
        {
            return (from _mp in Context<EasyBuildClientEntities>().MemberProduct
                    join _mcp in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                    on _mp.ClientSubscriptionProductID equals _mcp.ID
                    where _mp.MemberID == memberID
                    orderby _mp.ID
                    select new EasyLinkListItem() 
                    { 
                        Value = _mp.ID.ToString(),
                        Text = _mp.Mnemonic + " - " + _mcp.Name
                    }).ToList();
        }

        public IQueryable<MemberProduct> GetMemberProductsForRenewalQuery(int clientCompanyID, int currentStateID, int renewalThreshold, DateTime thresholdDate)
        {
            // set the date in the right format the set thr threshold date
            DateTime formattedThresholDate = new DateTime(thresholdDate.Year, thresholdDate.Month, thresholdDate.Day);
            formattedThresholDate = formattedThresholDate.AddDays(0 - renewalThreshold).AddDays(1);
            
            return (from _mp in Context<EasyBuildClientEntities>().MemberProduct
                    where _mp.Member.ClientCompanyID == clientCompanyID
                        && _mp.Status
                        && _mp.ClientStatusID.HasValue
                        && _mp.ClientStatusID.Value == currentStateID
                        && _mp.MembershipRenewalDate.HasValue
                        && _mp.MembershipRenewalDate.Value < formattedThresholDate
                    select _mp);
        }

        public IQueryable<MemberProduct> GetMemberProductsForLapseQuery(int clientCompanyID, int renewalStateID, int lapseThreshold, DateTime thresholdDate)
        {
            // set the date in the right format the set thr threshold date
            DateTime formattedThresholDate = new DateTime(thresholdDate.Year, thresholdDate.Month, thresholdDate.Day);
            formattedThresholDate = formattedThresholDate.AddDays(0 - lapseThreshold).AddDays(1);

            return (from _mp in Context<EasyBuildClientEntities>().MemberProduct
                    where _mp.Member.ClientCompanyID == clientCompanyID
                    && _mp.ClientStatusID.HasValue
                    && _mp.ClientStatusID.Value == renewalStateID
                    && _mp.MembershipRenewalDate.HasValue
                    && _mp.MembershipRenewalDate.Value < formattedThresholDate
                    select _mp);
        }

        public IQueryable<MemberProduct> GetMemberProductsForExpiryQuery(int clientCompanyID, int renewalStateID, int expireThreshold, DateTime thresholdDate)
        {
            // set the date in the right format the set thr threshold date
            DateTime formattedThresholDate = new DateTime(thresholdDate.Year, thresholdDate.Month, thresholdDate.Day);
            formattedThresholDate = formattedThresholDate.AddDays(0 - expireThreshold).AddDays(1);

            return (from _mp in Context<EasyBuildClientEntities>().MemberProduct
                    where _mp.Member.ClientCompanyID == clientCompanyID
                           && _mp.Status
                           && _mp.ClientStatusID.HasValue
                           && _mp.ClientStatusID.Value == renewalStateID
                           && _mp.MembershipRenewalDate.HasValue
                           && _mp.MembershipRenewalDate.Value < formattedThresholDate
                    select _mp);
        }

        public IQueryable<MemberProduct> GetMemberProductsForReminderQuery(int clientCompanyID, int renewalStateID, int reminderThreshold, DateTime thresholdDate, string reminderMnemonic)
        {
            // set the date in the right format the set thr threshold date
            DateTime formattedThresholDate = new DateTime(thresholdDate.Year, thresholdDate.Month, thresholdDate.Day);
            formattedThresholDate = formattedThresholDate.AddDays(0 - reminderThreshold).AddDays(1);

            return (from _mp in Context<EasyBuildClientEntities>().MemberProduct
                    where _mp.Member.ClientCompanyID == clientCompanyID
                       && _mp.ClientStatusID.HasValue
                       && _mp.ClientStatusID.Value == renewalStateID
                       && _mp.MembershipRenewalDate.HasValue
                       && _mp.MembershipRenewalDate.Value < formattedThresholDate
                       && !_mp.MemberNote.Any(_mn => _mn.Mnemonic != null && _mn.Mnemonic.Equals(reminderMnemonic, StringComparison.CurrentCultureIgnoreCase) && _mn.InsertedDate > _mp.MembershipRenewalDate.Value)
                    select _mp);
        }

        protected internal IQueryable<MemberProduct> GetQueryByMemberID(int memberID)
        {
            return GetQuery().Where(mp => mp.MemberID == memberID);
        }

        protected internal IQueryable<MemberProduct> GetQuery()
        {
            return from _mp in Context<EasyBuildClientEntities>().MemberProduct
                   select _mp;
        }

        protected internal EasyLinkKVP<int, int> GetSubscriberAndProductByJobID(int jobID)
        {
            return (from _mp in Context<EasyBuildClientEntities>().MemberProduct
                    join _mj in Context<EasyBuildClientEntities>().MemberJob
                      on _mp.ID equals _mj.MemberProductID
                    where _mj.JobID == jobID
                    select new EasyLinkKVP<int, int>() // KVP(of SubscriberID, productID)
                    {
                        Key = _mp.MemberID,
                        Value = _mp.ID
                    }
                    ).FirstOrDefault();
        }

        protected internal List<MemberProduct> GetMemberProductsForExportByMemberProductID(List<int> memberProductIDlist)
        {
            return unitOfWork.context<EasyBuildClientEntities>().MemberProduct.AsNoTracking()
                                .Where(x => memberProductIDlist.Contains(x.ID))
                                .Select(_mp => _mp)
                                .Distinct()
                                .ToList();
        }

        protected internal List<MemberProduct> GetMemberProductsForExport(int clientID, bool status)
        {
            return unitOfWork.context<EasyBuildClientEntities>().MemberProduct.AsNoTracking()
                                .Where(x => x.Status == status && x.Member.ClientCompanyID == clientID)
                                .Select(_m => _m)
                                .Distinct()
                                .ToList();
        }

        protected internal List<MemberProduct> GetMemberProductsForExportByMemberID(List<int> memberIDlist)
        {
            return unitOfWork.context<EasyBuildClientEntities>().MemberProduct.AsNoTracking()
                                .Where(x => memberIDlist.Contains(x.MemberID) && x.Status == true)
                                .Select(_m => _m)
                                .Distinct()
                                .ToList();
        }

        protected internal IQueryable<MemberProduct> SearchForMembersQuery(string search, int? clientCompanyID, int? productID, bool? statusFilter, DateTime? insertedStartDate, DateTime? insertedEndDate)
        {
            IQueryable<MemberProduct> _query = GetQuery();

            if (clientCompanyID.HasValue)
            {
                _query = _query.Where(mp => mp.Member.ClientCompanyID == clientCompanyID.Value);
            }

            if (productID.HasValue)
            {
                _query = _query.Where(mp => mp.ClientSubscriptionProductID == productID.Value);
            }

            if (statusFilter.HasValue)
            {
                _query = _query.Where(mp => mp.Status == statusFilter.Value);
            }

            if (insertedStartDate.HasValue)
            {
                _query = _query.Where(mp => mp.Member.InsertedDate.HasValue && mp.Member.InsertedDate.Value > insertedStartDate.Value);
            }

            if (insertedEndDate.HasValue)
            {
                DateTime endDate = insertedEndDate.Value.AddDays(1);
                _query = _query.Where(mp => mp.Member.InsertedDate.HasValue && mp.Member.InsertedDate.Value < endDate);
            }

            if (!string.IsNullOrWhiteSpace(search))
            {
                search = search.Trim();
                List<string> searchWords = search.Split(Convert.ToChar(" ")).ToList();
                if (searchWords.Count == 1)
                {
                	_query = _query.Where(mp => mp.Member.FirstName.IndexOf(search) >= 0 || mp.Member.LastName.IndexOf(search) >= 0 || mp.Member.ClientMemberNumber.IndexOf(search) >= 0);
                }
                else
                {
                    foreach (string word in searchWords)
                    {
                        _query = _query.Where(mp => mp.Member.FirstName.IndexOf(word) >= 0 || mp.Member.LastName.IndexOf(word) >= 0 || mp.Member.ClientMemberNumber.IndexOf(word) >= 0);
                    }
                }
            }
            return _query;
        }

        protected internal IQueryable<MemberProduct> GetRenewalForecastQuery(int? clientID, DateTime? startDate, DateTime? endDate)
        {
            IQueryable<MemberProduct> _mp = GetQuery();
			_mp = _mp.Where(mp => mp.JoinDate.HasValue && mp.MembershipRenewalDate.HasValue);
			if (clientID.HasValue)
			{
			    _mp = _mp.Where(mp => mp.Member.ClientCompanyID == clientID.Value);
			}
			
			if (startDate.HasValue)
			{
			    _mp = _mp.Where(mp => mp.MembershipRenewalDate.Value >= startDate.Value);
			}
			
			if (endDate.HasValue)
			{
			    _mp = _mp.Where(mp => mp.MembershipRenewalDate.Value <= endDate.Value);
			}
            
            return _mp;
        }

        protected internal IQueryable<MemberProduct> GetRenewedProductQuery(int? clientID, DateTime? startDate, DateTime? endDate)
        {
            DateTime? formattedEndDate = null;
            if(endDate.HasValue) formattedEndDate = endDate.Value.AddDays(1);

            return (from _mp in Context<EasyBuildClientEntities>().MemberProduct
                   from _mr in _mp.MemberRenewal
                   where (!clientID.HasValue
                         || _mp.Member.ClientCompanyID == clientID.Value
                         )
                         && _mp.JoinDate.HasValue
                         && (!startDate.HasValue 
                             || _mr.InsertedDate >= startDate.Value
                             )
                         && (!endDate.HasValue 
                             || _mr.InsertedDate <= formattedEndDate
                             )
                    select _mp
                    ).Distinct();
        }

        protected internal IQueryable<MemberProduct> GetSubscribedProductQuery(int? clientID, DateTime? startDate, DateTime? endDate)
        {
            IQueryable<MemberProduct> _mp = GetQuery();
			_mp = _mp.Where(mp => mp.JoinDate.HasValue);
			if (clientID.HasValue)
			{
			    _mp = _mp.Where(mp => mp.Member.ClientCompanyID == clientID.Value);
			}
			
			if (startDate.HasValue)
			{
			    _mp = _mp.Where(mp => mp.JoinDate.Value >= startDate.Value);
			}
			
			if (endDate.HasValue)
			{
			    _mp = _mp.Where(mp => mp.JoinDate.Value <= endDate.Value);
			}
            
            return _mp;
        }

        protected internal IQueryable<MemberProduct> GetPendingProductQuery(int clientID, int clientPendingStatusID, bool? status, int? productID, DateTime? startdate, DateTime? endDate)
        {
            IQueryable<MemberProduct> _mp = GetQuery();
			_mp = _mp.Where(mp => mp.Member.ClientCompanyID == clientID && mp.ClientStatusID.HasValue && mp.ClientStatusID.Value == clientPendingStatusID);
			
			if (status.HasValue)
			{
			    _mp = _mp.Where(mp => mp.Status == status.Value);
			}
			
			if (productID.HasValue)
			{
			    _mp = _mp.Where(mp => mp.ClientSubscriptionProductID == productID.Value);
			}
			if (startdate.HasValue)
			{
			    _mp = _mp.Where(mp => mp.JoinDate.HasValue && mp.JoinDate.Value > startdate.Value);
			}
			if (endDate.HasValue)
			{
                DateTime anotherDate = endDate.Value.AddDays(1);
                _mp = _mp.Where(mp => mp.JoinDate.HasValue && mp.JoinDate.Value < anotherDate);
			}
            
            return _mp;
        }
    }
	    
    
}
