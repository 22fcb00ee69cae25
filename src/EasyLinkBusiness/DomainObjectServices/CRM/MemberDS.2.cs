using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkGlobals;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public partial class MemberDS
    {
        public int? FindMemberID(string clientMembershipNumber, int clientCompanyID)
        {
            if (string.IsNullOrWhiteSpace(clientMembershipNumber))
                return null;
            if (clientCompanyID == 0)
                return null;

            using (var uow = new UnitOfWorkMC())
            {
                MemberRepository memberRepo = new MemberRepository(uow);

                var retv = memberRepo.FindMemberQueryByClientCompanyMemberNo(clientCompanyID, clientMembershipNumber)
                    .Select(m => new EasyLinkKVP<int, int>
                    {
                        Key = m.ID,
                        Value = m.ClientCompanyID
                    }).FirstOrDefault();

                if (retv == null)
                    return null;
                if (retv.Value != clientCompanyID)
                    return null;

                return retv.Key;
            }
        }

        public List<EasyLinkKVP<string, string>> GetMemberProductForJobDDL(int memberID, bool addBlank)
        {
            List<EasyLinkKVP<string, string>> ddlList = new List<EasyLinkKVP<string, string>>();
            if (addBlank)
                ddlList.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

            if (memberID == 0) return ddlList;
            using (var uow = new UnitOfWorkMC())
            {
                MemberProductRepository memberProductRepo = new MemberProductRepository(uow);
                var memberprodsQuery = memberProductRepo.GetQueryByMemberID(memberID);

                List<dg<int, string, string, MemberAddress>> memberprodsList = memberprodsQuery.Select(mp => new dg<int, string, string, MemberAddress>
                {
                    ID = mp.ID,
                    Code = mp.Mnemonic,
                    Name = mp.MenuClientSubscriptionProduct.Name,
                    AddressID = mp.MemberAddress.FirstOrDefault()
                }).ToList();

                vw_AddressRepository addRepo = new vw_AddressRepository(uow);

                foreach (dg<int, string, string, MemberAddress> mp in memberprodsList)
                {
                    string address = string.Empty;
                    if (mp.AddressID != null)
                    {
                        address = addRepo.getEntityByID(mp.AddressID.ID).FormatAddress;
                    }
                    ddlList.Add(new EasyLinkKVP<string, string>
                    {
                        Key = mp.ID.ToString(),
                        Value = (mp.Code + " " + mp.Name + " - " + address)
                    });
                }
                return ddlList;
            }
        }
    }
}
