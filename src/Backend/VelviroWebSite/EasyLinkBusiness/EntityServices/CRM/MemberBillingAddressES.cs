using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using System;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class MemberBillingAddressES : EntityServiceMC<MemberBillingAddress>
    {
        public MemberBillingAddressES(MultiContextUnitOfWork unitOfWork)
            : base()
        {
            this.unitOfWork = unitOfWork;
        }

        protected internal MemberBillingAddress GetBillingAddressRecord(int memberID)
        {
            MemberBillingAddressRepository repository = new MemberBillingAddressRepository(unitOfWork);
            return repository.GetQueryByMemberID(memberID);
        }

        protected internal MemberBillingAddress AddNewBillingAddressRecord(Member member, string unstructuredAddress, int userID)
        {
            MemberBillingAddress address = new MemberBillingAddress();
            address.MemberID = member.ID;
            address.UnstructuredAddress = unstructuredAddress;
            address.Status = true;
            address.InsertedByID = userID;
            address.InsertedDate = DateTime.Now;
            member.MemberBillingAddress.Add(address);

            return address;
        }

        protected internal MemberBillingAddress UpdateBillingAddressRecord(int memberID, string unstructuredAddress, int userID, string process, bool status)
        {
            MemberBillingAddressRepository repo = new MemberBillingAddressRepository(unitOfWork);
            MemberBillingAddress address = repo.GetQueryByMemberID(memberID);
            if (address != null)
            {
                if(unstructuredAddress.Equals(address.UnstructuredAddress, StringComparison.CurrentCultureIgnoreCase) == false)
                {
                    address.UnstructuredAddress = unstructuredAddress;
                    address.Status = status;
                    Auditing.LogAuditAndSaveChanges(userID, unitOfWork.context<EasyBuildClientEntities>(), address, address.ID, string.Empty, process);
                }
            }

            return address;
        }
    }
}
