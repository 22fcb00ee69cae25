using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using System.Linq.Expressions;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public partial class MemberDS
    {
        public List<MemberProductGridDTO> GetMemberProductGridSource(int memberID, bool? statusFilterID, int? productFilterID)
        {
            List<MemberProductGridDTO> results = null;

            using (var uWork = new UnitOfWorkMC())
            {

                MemberProductRepository _mpr = new MemberProductRepository(uWork);
                MenuSuburbRepository _ms = new MenuSuburbRepository(uWork);
                MenuStateRepository _msr = new MenuStateRepository(uWork);
                MenuStreetTypeRepository _mstt = new MenuStreetTypeRepository(uWork);
                MenuReferralSourceRepository _mrr = new MenuReferralSourceRepository(uWork);

                var query = _mpr.GetQuery().Where(mp => mp.MemberID == memberID);
                if (statusFilterID.HasValue) query = query.Where(mp => (bool)statusFilterID == mp.Status);
                if (productFilterID.HasValue) query = query.Where(mp => (int)productFilterID == mp.ID);

                query = query.Include(mp => mp.MemberAddress)
                    .Include(mp => mp.MenuClientMembershipStatus)
                    .Include(mp => mp.MenuClientSubscriptionProduct)
                    .Include(mp => mp.MenuMemberSource);

                var memberProduct = query.ToList();

                var referralSourceIDs = memberProduct.Where(_r => _r.ReferralSourceID.HasValue).Select(_r => (int)_r.ReferralSourceID).Distinct().ToList();
                var referralSources = _mrr.GetByIDList(referralSourceIDs);

                var memberAddresses = memberProduct.SelectMany(mp => mp.MemberAddress).Select(_mp => _mp).ToList();

                var memberAddressesGroupBy = memberAddresses.GroupBy(a => a.MemberProductID.Value).Select(g => g.First()).ToList();

                var locationIDs = memberAddressesGroupBy.Select(_a => _a.SuburbID).Distinct().ToList();
                var suburbs = _ms.GetQueryByIDList(locationIDs).ToList();

                var stateIDs = suburbs.Select(_s => _s.StateID).Distinct().ToList();
                var states = _msr.GetQueryByIDList(stateIDs).ToList();

                var streetTypeIDs = memberAddressesGroupBy.Select(_a => _a.StreetTypeID).Distinct().ToList();
                var streetTypes = _mstt.GetQueryByIDList(streetTypeIDs).ToList();

                var addresses = memberAddressesGroupBy
                    .Join(suburbs, _a => _a.SuburbID, _su => _su.ID, (_a, _su) => new { a = _a, su = _su })
                    .Join(states, _a => _a.su.StateID, _st => _st.ID, (_a, _st) => new { a = _a, st = _st })
                    .Join(streetTypes, _a => _a.a.a.StreetTypeID, _mst => _mst.ID,
                    (_a, _mst) => new EasyLinkKVP<int, string>()
                    {
                        Key = _a.a.a.MemberProductID.Value,
                        Value = _a.a.a.StreetNumber + " " + _a.a.a.StreetName + " " + _mst.Name +
                        (string.IsNullOrWhiteSpace(_a.a.a.StreetSuffix) ? string.Empty : " " + _a.a.a.StreetSuffix) +
                        " " + _a.a.su.Name + " " + _a.st.Name + " " + _a.a.su.PostCode
                    })
                    .ToList();

                var referralSourcesAddresses = memberProduct
                .GroupJoin(referralSources, _p => _p.ReferralSourceID, _r => _r.ID, (_p, _rl) => new { p = _p, rl = _rl })
                .SelectMany(a => a.rl.DefaultIfEmpty(), (a, _pp) => new { p = a, pp = _pp })
                .GroupJoin(addresses, _p => _p.p.p.ID, _a => _a.Key, (_p, _al) => new { p = _p, al = _al })
                .SelectMany(a => a.al.DefaultIfEmpty(), (a, _ppp) => new MemberProductGridDTO
                {
                    ID = a.p.p.p.ID,
                    AcceptProductTC = a.p.p.p.AcceptedProductTandC,
                    Address = _ppp == null ? string.Empty : _ppp.Value,
                    Alert = a.p.p.p.AlertWhenInArea,
                    ClientProductID = a.p.p.p.ClientSubscriptionProductID,
                    ClientProductName = a.p.p.p.MenuClientSubscriptionProduct.Name,
                    ClientStatusID = a.p.p.p.ClientStatusID,
                    ClientStatusName = a.p.p.p.MenuClientMembershipStatus == null ? string.Empty : a.p.p.p.MenuClientMembershipStatus.ClientStatus,
                    Cosigner = a.p.p.p.CoSigner,
                    CustomExists = string.IsNullOrWhiteSpace(a.p.p.p.CustomField) ? false : true,
                    JOI = a.p.p.p.JoinedAtIncident,
                    JoinDate = a.p.p.p.JoinDate,
                    Mnemonic = a.p.p.p.Mnemonic,
                    ReferralCode = a.p.p.p.ClientReferrerCode,
                    ReferralSourceID = a.p.p.p.ReferralSourceID,
                    ReferralSourceName = a.p.pp == null ? string.Empty : a.p.pp.Name,
                    RenewalDate = a.p.p.p.MembershipRenewalDate,
                    Source = a.p.p.p.MenuMemberSource.Name,
                    Status = a.p.p.p.Status
                })
                .ToList();

                results = referralSourcesAddresses;
            }

            return results;
        }
    }
}
