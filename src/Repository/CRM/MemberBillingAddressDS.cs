using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.DataAccess;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public class MemberBillingAddressDS
    {
        private int mUserID;
        public MemberBillingAddressDS(int userID)
        {
            mUserID = userID;
        }

        public MemberBillingAddress UpdateMemberBillingAddress(int memberID, string unstructuredAddress, 
                                                                string process, bool status)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var memBillAddrES = new MemberBillingAddressES(uow);

                var result = memBillAddrES.UpdateBillingAddressRecord(memberID, unstructuredAddress, mUserID,
                                                                        process, status);

                uow.SaveAllChanges();
                return result;
            }
        }
    }
}
