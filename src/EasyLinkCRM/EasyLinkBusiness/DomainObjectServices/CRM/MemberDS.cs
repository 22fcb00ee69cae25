using EasyLinkBusiness;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkGlobals;
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
  public partial class MemberDS
  {
    public DataTransferBaseJSON SearchMemberAddress(int clientCompanyID, string query, int maxValues, bool searchActiveSubscriptionsOnly)
    {
      DataTransferBaseJSON transferBase = DataTransferBaseJSON.CreateNewTransferBase();
      using (UnitOfWorkMC uow = new UnitOfWorkMC())
      {
        var search = new DataAccess.Repository.CRM.vw_AddressRepository(uow);
        var sql = search.GetQuery().Where(a => a.ClientCompanyID == clientCompanyID
                                                && (a.IsMuted == null || (a.IsMuted.Value == false)));
        if (searchActiveSubscriptionsOnly == true)
        {
          sql = sql.Where(a => a.ProductStatus == true);
        }

        sql = sql.Where(a => a.SearchAddress.IndexOf(query) >= 0);
        sql = sql.OrderBy(a => a.SearchAddress);

        var ret = sql.Select(a => new SuburbPickerPluginDTO()
        {
          ID = a.ID,
          LongSuburbName = a.SearchAddress,
          Postcode = a.Occupance,
          IsCovered = a.SupressSubscriberDetails
        }).Take(maxValues).ToList();

        transferBase.Data.Add("Suburbs", ret);
        transferBase.Status = true;
      }
      return transferBase;
    }

    public DataTransferBaseJSON GetMemberContact(int AddressID)
    {
      DataTransferBaseJSON transferBase = DataTransferBaseJSON.CreateNewTransferBase();
      using (UnitOfWorkMC uow = new UnitOfWorkMC())
      {
        var maRepo = new MemberAddressRepository(uow);
        var memberID = maRepo.GetQueryByID(AddressID).Select(ma => ma.MemberID).FirstOrDefault();
        var repo = new MemberRepository(uow);
        var member = repo.GetQueryByID(memberID)
          .Select(m => new { FirstName = m.FirstName, LastName = m.LastName, Email = m.Email, Phone = m.Phone, Mobile= m.Mobile })
          .FirstOrDefault();
        if (member == null)
        {
          transferBase.Status = false;
          transferBase.ErrorMessages.Add("valNotFound", "Unable to find contact details for that address");
        }
        else
        {
          transferBase.Data.Add("NAME", member.FirstName + " " + member.LastName);
          transferBase.Data.Add("PHONE", member.Phone == null ? string.Empty : member.Phone);
          transferBase.Data.Add("MOBILE", member.Mobile == null ? string.Empty : member.Mobile);
          transferBase.Data.Add("EMAIL", member.Email == null ? string.Empty : member.Email);
          transferBase.Status = true;
        }        
      }
      return transferBase;
    }

    public MemberProduct SetMemberProductClientStateToRenew(int memberProductID, MenuClientMembershipStatus currentState, MenuClientMembershipStatus renewState)
    {
      if (currentState == null)
        throw new System.NullReferenceException("No active status provided ");
      if (renewState == null)
        throw new System.NullReferenceException("No renewal status provided ");
      using (UnitOfWorkMC uow = new UnitOfWorkMC())
      {
        var repo = new MemberProductRepository(uow);
        MemberProduct memberProduct = repo.getEntityByID(memberProductID);
        if (memberProduct == null)
          throw new System.NullReferenceException("Could not find member product for ID " + memberProductID);
        int clientID = memberProduct.Member.ClientCompanyID;
        if (!memberProduct.ClientStatusID.HasValue || memberProduct.ClientStatusID.Value != currentState.ID)
          throw new EasyLinkException("Unable to move into renewal because product state is not active for member product " + memberProductID);
        memberProduct.ClientStatusID = renewState.ID;

        var aues = new MemberAuditES(uow);
        aues.AddNewAuditRecord("Member Product " + memberProduct.Mnemonic
            , "Client Membership Status", memberProduct.ID, currentState.ClientStatus, renewState.ClientStatus, mUserID.Value, "Entering Renewal");
        uow.SaveAllChanges();
        return memberProduct;
      }
    }

    public MemberProduct SetMemberProductClientStateToLapsed(int memberProductID, MenuClientMembershipStatus renewState, MenuClientMembershipStatus lapseState)
    {
      if (renewState == null)
        throw new System.NullReferenceException("No renewal status provided ");
      if (lapseState == null)
        throw new System.NullReferenceException("No lapse status provided ");
      using (UnitOfWorkMC uow = new UnitOfWorkMC())
      {
        var repo = new MemberProductRepository(uow);
        MemberProduct memberProduct = repo.getEntityByID(memberProductID);
        if (memberProduct == null)
          throw new System.NullReferenceException("Could not find member product for ID " + memberProductID);
        int clientID = memberProduct.Member.ClientCompanyID;
        if (!memberProduct.ClientStatusID.HasValue || memberProduct.ClientStatusID.Value != renewState.ID)
          throw new EasyLinkException("Unable to move into lapsed because product state is not renewal for member product " + memberProductID);
        memberProduct.ClientStatusID = lapseState.ID;

        var aues = new MemberAuditES(uow);
        aues.AddNewAuditRecord("Member Product " + memberProduct.Mnemonic
            , "Client Membership Status", memberProduct.ID, renewState.ClientStatus, lapseState.ClientStatus, mUserID.Value, "Lapsing");
        uow.SaveAllChanges();
        return memberProduct;
      }
    }

    public MemberProduct SetMemberProductExpired(int memberProductID)
    {
      using (UnitOfWorkMC uow = new UnitOfWorkMC())
      {
        var repo = new MemberProductRepository(uow);
        MemberProduct memberProduct = repo.getEntityByID(memberProductID);
        if (memberProduct == null)
          throw new System.NullReferenceException("Could not find member product for ID " + memberProductID);
        if (memberProduct.Status == true)
        {
          memberProduct.Status = false;
          var aues = new MemberAuditES(uow);
          aues.AddNewAuditRecord("Member Product " + memberProduct.Mnemonic, "Status", memberProduct.ID, "True", "False", mUserID.Value, "Expired");
          uow.SaveAllChanges();
        }
        return memberProduct;
      }
    }

    public MemberProduct InitiateMemberProductReminder(int memberProductID, int reminderNumber)
    {
      if (reminderNumber <= 0 || reminderNumber > 2)
        throw new EasyLinkException("Not a valid reminder number - " + reminderNumber.ToString());

      using (UnitOfWorkMC uow = new UnitOfWorkMC())
      {
        var repo = new MemberProductRepository(uow);
        MemberProduct memberProduct = repo.getEntityByID(memberProductID);
        if (memberProduct == null)
          throw new System.NullReferenceException("Could not find member product for ID " + memberProductID);

        var strMessage = "Renewal Reminder {0} triggered";
        var strAction = "R" + reminderNumber.ToString();

        var memberEs = new MemberES(uow);
        memberEs.AddNote(memberProduct.MemberID, memberProduct.ID, mUserID.Value, String.Format(strMessage, reminderNumber.ToString()), 1, strAction);
        uow.SaveAllChanges();
        return memberProduct;
      }
    }

    public SubscriptionCustomDataDTO GetSubscriptionCustomData(int memberID)
    {
      SubscriptionCustomDataDTO ret = new SubscriptionCustomDataDTO();
      using (UnitOfWorkMC uow = UnitOfWorkMC.CreateUOWinExportMode())
      {
        var memberRepo = new MemberRepository(uow);

        // Get the member's data and default customData XML (just used to check if there is a custom data)
        ret.MemberData = memberRepo.GetQueryByID(memberID).AsNoTracking().Select(m => new SubscriptionCustomDataDTO.SubscriberData()
        {
          MemberID = m.ID,
          ClientCompanyID = m.ClientCompanyID,
          CustomData = m.CustomField
        }).FirstOrDefault();
        var memberProductRepo = new MemberProductRepository(uow);
        if (ret.MemberData != null)
        {
          // Get the member product data, and default variables
          ret.Products = memberProductRepo.GetQuery().Where(p => p.MemberID == memberID).AsNoTracking().Select(p => new SubscriptionCustomDataDTO.ProductData()
          {
            MemberProductID = p.ID,
            ProductID = p.ClientSubscriptionProductID,
            CustomData = p.CustomField
          }).ToList();
          // Get the data for all adderesses for all products for member, as we'll need to update them as well to recalculate delivery details.
          var addressRepo = new MemberAddressRepository(uow);
          ret.Addresses = addressRepo.GetQuery().Where(a => a.MemberID == memberID && a.MemberProductID.HasValue).AsNoTracking().Select(a => new SubscriptionCustomDataDTO.AddressData()
          {
            AddressID = a.ID,
            MemberProductID = a.MemberProductID.Value,
            OccupanceID = a.AddressOccupanceTypeID,
            Status = a.Status,
            DeliveryPointID = a.DeliveryPointID
          }).ToList();
          // Get product definitions for product, so we can set defaults back into the custom data after any recalc of delivery area
          var productRepo = new MenuClientSubscriptionProductRepository(uow);
          ret.ProductDefs = productRepo.GetQueryByClient(ret.MemberData.ClientCompanyID).AsNoTracking().Select(p => new EasyLinkGlobals.EasyLinkKVP<int, int>()
          {
            Key = p.ID,
            Value = p.ClientProductID
          }).ToList();
        }
      }
      return ret;
    }
  }
}
