using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    /// <summary>
    /// provides common EasyLink member services
    /// </summary>
    public partial class MemberDS
    {
        public MemberUpdateOutcome UpdateMemberSubscription(int memberID,
                                                            ref UpdateMemberDeetsDTO memberDataToUpdate,
                                                            int userClientID,
                                                            Enums.MemberSource sourceID)
        {
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                MemberRepository _mr = new MemberRepository(unitOfWorkMC);
                MemberProductRepository _mpr = new MemberProductRepository(unitOfWorkMC);
                MemberES _mes = new MemberES(unitOfWorkMC);
                MemberProductES _mpes = new MemberProductES(unitOfWorkMC);
                MemberBillingAddressES _mbaes = new MemberBillingAddressES(unitOfWorkMC);

                Member _member = _mr.getEntityByID(memberID);

                if (_member == null)
                    return MemberUpdateOutcome.MemberNotFound;

                if (!(_member.ClientCompanyID == userClientID))
                    return MemberUpdateOutcome.InsufficientPermissions;

                //-- Add details about the source of the update
                EasyLinkKVP<string, int> _sourceKVP = ApplicationServices.ConfigurationAS.GetSourceNameAndApplicationIDBySourceID(sourceID);

                bool _anyChanges = false;
                bool _updateBA = false;
                bool _lastUpdateWasSession = false;

                //Update core details
                if (_mes.UpdateMember(_member,
                                                    _member.ID,
                                                    (int)mUserID,
                                                    (Enums.MemberSource)sourceID,
                                                    memberDataToUpdate.SalutationID,
                                                    memberDataToUpdate.FirstName,
                                                    memberDataToUpdate.LastName,
                                                    memberDataToUpdate.DateOfBirth,
                                                    memberDataToUpdate.Phone,
                                                    memberDataToUpdate.Mobile,
                                                    memberDataToUpdate.Email,
                                                    memberDataToUpdate.ClientMembershipLevel,
                                                    memberDataToUpdate.CustomField) != null)

                    _anyChanges = true;

                //Update the member-level billing address (the same address will always be in the MemberBillingAddress entity for the 
                //member as well as in the MemberAddressEntity table where .BillingAddress = true and .MemberProductID = null)
                //If we have an existing BA record for the member, the member BA is updated too.

                _lastUpdateWasSession = true;

                if (_member != null)
                {
                    if (memberDataToUpdate.BillingAddress != null)
                    {

                        if (memberDataToUpdate.BillingAddress.UnstructuredAddress != null)
                        {
                            MemberBillingAddress _mba = _mbaes.GetBillingAddressRecord(_member.ID);

                            if (_mba == null)
                            {
                                _mbaes.AddNewBillingAddressRecord(_member,
                                                                    memberDataToUpdate.BillingAddress.UnstructuredAddress,
                                                                    (int)mUserID);

                                _anyChanges = true;
                            }
                            else
                            {
                                _updateBA = true;
                            }
                        }
                        else
                        {
                            MemberAddress _ma = _mr.GetMemberAddressQuery().Where(a => (a.MemberID == memberID) &&
                                                                            (a.MemberProductID.HasValue == false) &&
                                                                            (a.Status) && (a.BillingAddress)).FirstOrDefault();

                            if (_ma == null)
                            {
                                //convert the update structure into an add structure
                                AddMemberAddressDTO _billingAddress = memberDataToUpdate.BillingAddress.ConvertToAddMemberAddress();

                                if (_billingAddress == null)
                                    Logging.LogMessage(
                                        "Could not create billing address from data sent in Update for member : " +
                                        _member.ID, mUserID, mSessionID);
                                else
                                {
                                    //build a base mnemonic using the last product and address mnemonics
                                    EasyLinkKVP<string, string> lastAddressProductMnemonics =
                                        GetLastProductAndAddressMnemonics(_member.ID);

                                    _billingAddress.Mnemonic =
                                        StringHelper.GetNextExcelStyleColumnName(lastAddressProductMnemonics.Value);

                                    //add it.
                                    _mes.AddBillingAddressToMember(_member,
                                                                    _member.ID,
                                                                    _billingAddress,
                                                                    (int) mUserID);

                                    _anyChanges = true;
                                    _lastUpdateWasSession = true;
                                }
                            }
                            else
                            {
                                MemberAddress _mai =
                                    _mes.UpdateMemberAddress(_ma, _ma.ID, (int)mUserID, (Enums.MemberSource)sourceID, memberDataToUpdate.BillingAddress, ref _lastUpdateWasSession);

                                if (_mai != null)
                                    _anyChanges = true;
                            }
                        }
                    }
                }

                //Do the first stage updates, to products and its addresses
                if (memberDataToUpdate.ProductPortfolio != null)
                {
                    List<int> _updateMPIDs = memberDataToUpdate.GetAllSubscriptionProductIDs();
                    Dictionary<int, UpdateMemberAddressDTO> _updateMADs = memberDataToUpdate.GetAllAddresses();

                    //Check all products and addresses belong to the member
                    List<MemberProduct> _memberProducts =
                        _mpr.GetQuery()
                            .Where(p => _updateMPIDs.Contains(p.ID))
                            .Include(m => m.MenuClientMembershipStatus)
                            .ToList();

                    if (_memberProducts.Count != _updateMPIDs.Count)
                        return MemberUpdateOutcome.ProductsNotMatched;

                    foreach (MemberProduct _memberProduct in _memberProducts)
                    {
                        if (!(_memberProduct.MemberID == _member.ID))
                            return MemberUpdateOutcome.MemberMismatch;

                        IEnumerable<UpdateMemberProductDTO> updateMemberProductDetails =
                            memberDataToUpdate.ProductPortfolio.Where(p => p.MemberProductID == _memberProduct.ID);
                        UpdateMemberProductDTO currentProductUpdate = updateMemberProductDetails.Select(p => p).First();
                        MemberProduct currentMemberProductUpdated = _mpes.UpdateMemberProduct(_memberProduct,
                                                                                              _memberProduct.ID,
                                                                                              (int)mUserID,
                                                                                              (Enums.MemberSource)sourceID,
                                                                                              currentProductUpdate);

                        if (currentMemberProductUpdated != null)
                        {
                            UpdateMemberProductDTO updateInstance = memberDataToUpdate.ProductPortfolio.Find(p => p.MemberProductID == currentMemberProductUpdated.ID);
                            if (updateInstance != null)
                                updateInstance.ChangeStatus = "Update";
                            _anyChanges = true;
                        }
                    }

                    //Do the address updates now..
                    List<MemberAddress> _memberAddresses =
                        _mr.GetMemberAddressQuery()
                           .Where(a => _updateMADs.Keys.Contains(a.ID))
                           .ToList();

                    if (_memberAddresses.Count != _updateMADs.Count)
                        return MemberUpdateOutcome.AddressesNotMatched;

                    foreach (MemberAddress _memberAddress in _memberAddresses)
                    {
                        if (!_memberAddress.MemberID.Equals(_member.ID))
                            return MemberUpdateOutcome.MemberMismatch;

                        MemberAddress _candidateUpdate = _mes.UpdateMemberAddress(_memberAddress, _memberAddress.ID,
                                                                                  (int)mUserID,
                                                                                  (Enums.MemberSource)sourceID,
                                                                                  _updateMADs[_memberAddress.ID],
                                                                                  ref _lastUpdateWasSession);

                        if (_candidateUpdate != null)
                        {
                            //mark the product this address was associated with as updated if it exists.
                            foreach (
                                UpdateMemberProductDTO productInstance in
                                    memberDataToUpdate.ProductPortfolio)
                            {
                                UpdateMemberAddressDTO addressInstance =
                                    productInstance.Addresses.Find(a => a.AddressID == _candidateUpdate.ID);

                                if (addressInstance != null)
                                {
                                    UpdateMemberProductDTO updateInstance =
                                        memberDataToUpdate.ProductPortfolio.Find(
                                            p => p.MemberProductID == productInstance.MemberProductID);

                                    if (updateInstance != null)
                                        updateInstance.ChangeStatus = "Update";
                                }
                            }

                            _anyChanges = true;
                        }
                    }
                }

                //Do the 2nd phase updates - commit all the above changes
                if (_anyChanges)
                {
                    unitOfWorkMC.SaveAllChanges();

                    //We only want to change the member level billing address if there is an existing billing address record
                    if ((_updateBA) && (_member != null) && (memberDataToUpdate.BillingAddress != null))
                    {
                        if (memberDataToUpdate.BillingAddress.UnstructuredAddress != null)
                        {
                            MemberBillingAddress _mba = _mbaes.GetBillingAddressRecord(_member.ID);

                            if (_mba != null)
                                _mbaes.UpdateBillingAddressRecord(_member.ID,
                                                                    memberDataToUpdate.BillingAddress.UnstructuredAddress,
                                                                    (int)mUserID,
                                                                    "Client Update",
                                                                    true);
                        }
                    }

                    return MemberUpdateOutcome.Success;
                }

                return MemberUpdateOutcome.NothingToUpdate;
            }
        }

        /// <summary>
        /// adds products, with their addresses, to a member
        /// </summary>
        /// <param name="memberID"></param>
        /// <param name="memberProducts"></param>
        /// <returns></returns>
        public AddMemberProductsOutcome AddMemberProducts(int memberID,
                                                            ref List<AddMemberProductDTO> memberProducts,
                                                            bool activateNow,
                                                            int userClientID,
                                                            Enums.MemberSource sourceID)
        {
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                MemberES _mes = new MemberES(unitOfWorkMC);
                MemberProductES _mpes = new MemberProductES(unitOfWorkMC);
                MemberRepository _mr = new MemberRepository(unitOfWorkMC);

                Member _member = _mr.getEntityByID(memberID);

                if (_member == null)
                    return AddMemberProductsOutcome.MemberNotFound;

                if (!(_member.ClientCompanyID == userClientID))
                    return AddMemberProductsOutcome.MemberIsOtherClientsInsufficientPermissions;

                MenuClientMembershipStatus _status =
                    ApplicationServices.EHAProductConfigurationAS.GetDefaultActiveState(_member.ClientCompanyID);

                if (_status == null)
                    throw new NullReferenceException("Default Active Client Status not configured for client: " +
                                                     _member.ClientCompanyID);

                int defaultActiveStatusID = _status.ID;

                _status = ApplicationServices.EHAProductConfigurationAS.GetDefaultPendingState(_member.ClientCompanyID);

                if (_status == null)
                    throw new NullReferenceException("Default Pending Client Status not configured for client: " +
                                                     _member.ClientCompanyID);

                int defaultPendingStatusID = _status.ID;

                Dictionary<int, List<MemberAddress>> _memberProductAddressMap =
                    new Dictionary<int, List<MemberAddress>>();

                //1. For each unique product ID in the memberProducts list ...
                List<int> _productIDs = memberProducts.Select(p => p.ProductID).Distinct().ToList();

                foreach (int productID in _productIDs)
                {
                    //check to see if we have an addressable product for this ID - this testing is always called
                    //for both products and service subscriptions - the ProductID will be the PK of serv subs.
                    List<MemberAddress> _madas = _mr.GetMemberAddressQuery()
                                                    .Where(
                                                        a => a.MemberID == memberID &&
                                                             a.MemberProductID.HasValue &&
                                                             a.Status &&
                                                             a.MemberProduct.ClientSubscriptionProductID == productID)
                                                    .ToList();

                    if (_madas.Any())
                        _memberProductAddressMap.Add(productID, _madas);
                }

                //2. Check to see if any addresses on the new product already exist in the member's address book
                foreach (AddMemberProductDTO _mp in memberProducts)
                {
                    List<MemberAddress> _existingAddresses;

                    if (_memberProductAddressMap.TryGetValue(_mp.ProductID, out _existingAddresses))
                    {
                        foreach (AddMemberAddressDTO _address in _mp.Addresses)
                        {
                            //based on what the client has sent us,
                            if (_address.StreetNumber != null)
                            {
                                //attempt a match on Street Number
                                MemberAddress _existingAddress =
                                    _existingAddresses.Where(_pa => (_pa.StreetNumber ?? string.Empty).Equals(_address.StreetNumber)).Select(_pa => _pa).FirstOrDefault();

                                if (_existingAddress != null && _existingAddress.MemberProductID != null)
                                {
                                    _mp.ProductID = (int)_existingAddress.MemberProductID;
                                    _mp.ChangeStatus = "Existing";
                                }
                            }
                            else
                            {
                                //attempt a match on PDN - I don't think I have to worry about PDN type at this stage
                                MemberAddress _existingAddress =
                                    _existingAddresses.Where(_pa => (_pa.StreetNumber ?? string.Empty).Equals(_address.StreetNumber)).Select(_pa => _pa).FirstOrDefault();

                                if (_existingAddress != null && _existingAddress.MemberProductID != null)
                                {
                                    _mp.ProductID = (int)_existingAddress.MemberProductID;
                                    _mp.ChangeStatus = "Existing";
                                }
                            }
                        }
                    }
                }

                //3. Add the products Stage 1..
                MemberProduct _memberPrd = null;

                foreach (AddMemberProductDTO _mp in memberProducts)
                {
                    if ((_mp.ChangeStatus == null || string.IsNullOrEmpty(_mp.ChangeStatus)))
                    {
                        if (activateNow)
                            _mp.ClientStatusID = defaultActiveStatusID;
                        else
                        {
                            _mp.ClientStatusID = defaultPendingStatusID;
                        }
                        
                        _memberPrd = _mpes.AddProductToMember(_member, _member.ID, _mp, (int)mUserID, activateNow);

                        foreach (AddMemberAddressDTO _address in _mp.Addresses)
                        {
                            _mes.AddAddressToProduct(_member, _member.ID, _memberPrd, _memberPrd.ID, _address, (int)mUserID);
                        }
                    }

                    unitOfWorkMC.SaveAllChanges();

                    if (_memberPrd != null)
                    {
                        if (string.IsNullOrEmpty(_mp.ChangeStatus))
                        {
                            _mp.MemberProductID = _memberPrd.ID;
                            _mp.ProductID = _memberPrd.ID;
                            _mp.ChangeStatus = "New";
                        }
                    }
                }

                return AddMemberProductsOutcome.Success;
            }
        }
    }
}
