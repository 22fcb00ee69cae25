using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Microsoft.VisualBasic;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using UOWPatternLib;
using EasyLinkGlobals;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class MemberES : EntityServiceMC<Member>, IMemberES
    {
        private List<EasyLinkKVP<int, bool>> billingAddressTypes;

        public MemberES(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        #region External Entity Services

        #endregion

        #region Internal Entity Services

        /// <summary>
        /// Create Member and insert it into the db
        /// </summary>
        /// <param name="memberData"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        protected internal Member CreateMember(DTO.CRM.CreateMemberDTO memberData, int userID)
        {
            Member newMember = new Member();

            newMember.AcceptedCompanyTandC = memberData.AcceptCompanyTC;
            newMember.AfterHoursPhone = null;
            newMember.ApplicationID = 1;
            newMember.AustralianResident = false;
            newMember.ClientCompanyID = memberData.ClientCompanyID;
            newMember.ClientMemberNumber = Strings.Left(memberData.ClientMemberNumber, 100);
            newMember.ClientMembershipLevel = Strings.Left(memberData.ClientMembershipLevel, 100);
            newMember.DateOfBirth = memberData.DateOfBirth;
            newMember.ElectronicMarketingConsent = memberData.ElectronicMarketingConsent;
            newMember.Email = Strings.Left(memberData.Email, 200);
            newMember.ExistingClientMember = memberData.ExistingClientMember;
            newMember.FirstName = Strings.Left(memberData.FirstName, 100);
            newMember.FreeTextNote = null;
            newMember.Gender = Strings.Left(memberData.Gender, 1);
            newMember.InsertedByID = userID;
            newMember.InsertedDate = DateTime.Now;
            newMember.LastName = Strings.Left(memberData.LastName, 100);
            newMember.MarketingConsent = memberData.MarketingConsent;
            newMember.Mobile = Strings.Left(memberData.Mobile, 20);
            newMember.Phone = Strings.Left(memberData.Phone, 20);
            newMember.PrimaryContactMethodID = memberData.PrimaryContactMethodID;
            newMember.SalutationID = memberData.SalutationID;
            newMember.SourceID = memberData.MemberSourceID;
            newMember.TempMemberNumber = Strings.Left(memberData.TempMemberNumber, 100);
            newMember.CustomField = EasyLinkKVPHelper.Serialize(memberData.CustomField);

            if (memberData.BillingAddress != null && memberData.BillingAddress.UnstructuredAddress == null)
                AddBillingAddressToMember(newMember, newMember.ID, memberData.BillingAddress, userID);

            this.Context<EasyBuildClientEntities>().Member.Add(newMember);

            return newMember;
        }

        /// <summary>
        /// Add Address to memberproduct and entire member
        /// </summary>
        /// <param name="member"></param>
        /// <param name="memberID"></param>
        /// <param name="product"></param>
        /// <param name="memberProductID"></param>
        /// <param name="addressData"></param>
        /// <param name="userID"></param>
        protected internal MemberAddress AddAddressToProduct(Member member, int memberID, MemberProduct product, int memberProductID, DTO.CRM.AddMemberAddressDTO addressData, int userID)
        {
            if (member == null)
                member = GetByID(memberID);
            if (product == null)
                product = GetProductByID(memberProductID);

            if (member == null)
                throw new NullReferenceException("Member not found to add address to: " + memberID.ToString());
            if (product == null)
                throw new NullReferenceException("Product not found to add address to: " + memberProductID.ToString());

            MemberAddress newAddress = new MemberAddress();

            newAddress.AdditionalInfo = addressData.AdditionalInfo;
            newAddress.ApplicationID = 1;
            newAddress.BillingAddress = CheckBillingAddressType(addressData.BillingAddressType);
            newAddress.BillingAddressTypeID = (int)addressData.BillingAddressType;
            newAddress.InsertedByID = userID;
            newAddress.InsertedDate = DateTime.Now;
            newAddress.Mnemonic = Strings.Left(addressData.Mnemonic, 10);
            newAddress.Status = true;
            newAddress.StreetName = Strings.Left(addressData.StreetName, 100);
            newAddress.StreetNumber = Strings.Left(addressData.StreetNumber, 100);
            newAddress.StreetTypeID = addressData.StreetTypeID;
            newAddress.SuburbID = addressData.SuburbID;
            newAddress.AddressOccupanceTypeID = (int)addressData.OccupanceType;
            newAddress.IsPOBox = false;
            newAddress.StreetSuffix = Strings.Left(addressData.StreetSuffix ?? string.Empty, 20);
            if (!string.IsNullOrEmpty(addressData.DeliveryPointID))
                newAddress.DeliveryPointID = Strings.Left(addressData.DeliveryPointID, 50);

            //Attach address to the member and the member product
            member.MemberAddress.Add(newAddress);
            product.MemberAddress.Add(newAddress);

            return newAddress;
        }

        /// <summary>
        /// Add billing address to the member
        /// </summary>
        /// <param name="member"></param>
        /// <param name="memberID"></param>
        /// <param name="addressData"></param>
        /// <param name="userID"></param>
        protected internal MemberAddress AddBillingAddressToMember(Member member, int memberID, DTO.CRM.AddMemberAddressDTO addressData, int userID)
        {
            if (member == null)
                member = GetByID(memberID);

            if (member == null)
                throw new NullReferenceException("Member not found to add address to: " + memberID.ToString());

            MemberAddress newAddress = new MemberAddress();

            newAddress.AdditionalInfo = addressData.AdditionalInfo;
            newAddress.ApplicationID = 1;
            newAddress.BillingAddress = CheckBillingAddressType(addressData.BillingAddressType);
            newAddress.BillingAddressTypeID = (int)addressData.BillingAddressType;
            newAddress.InsertedByID = userID;
            newAddress.InsertedDate = DateTime.Now;
            newAddress.Mnemonic = Strings.Left(addressData.Mnemonic, 10);
            newAddress.Status = true;
            newAddress.StreetName = Strings.Left(addressData.StreetName, 100);
            newAddress.StreetNumber = Strings.Left(addressData.StreetNumber, 100);
            newAddress.StreetTypeID = addressData.StreetTypeID;
            newAddress.SuburbID = addressData.SuburbID;
            newAddress.AddressOccupanceTypeID = (int)addressData.OccupanceType;
            newAddress.IsPOBox = addressData.IsPOBox;
            newAddress.StreetSuffix = Strings.Left(addressData.StreetSuffix ?? string.Empty, 20);
            if (!string.IsNullOrEmpty(addressData.DeliveryPointID))
                newAddress.DeliveryPointID = Strings.Left(addressData.DeliveryPointID, 50);

            //Attach address to the member
            member.MemberAddress.Add(newAddress);

            //Ensure only one instance of billing address, so deactivate all other addresses first if neccessary
            var addresses = GetMemberAddresses(memberID);

            foreach (var address in addresses)
            {
                if (address.BillingAddress == true)
                {
                    // addresses of billing type 2 are also set to inactive
                    if(address.BillingAddressTypeID == 2)
                    {
                        if(address.Status == true)
                            AddAuditRecordToMember("Member Address " + newAddress.Mnemonic, "Status", address.ID, true.ToString(), false.ToString(), userID, "Added New Billing");

                        address.Status = false;
                    }


                    address.BillingAddress = false;

                    var billingAddressTypeRepository = new MenuMemberBillingAddressTypeRepository(unitOfWork);
                    var oldBillingAddressType = billingAddressTypeRepository.GetQueryByID(address.BillingAddressTypeID).Select(t => t.TypeName).FirstOrDefault();
                    var newBillingAddressType = billingAddressTypeRepository.GetQueryByID(3).Select(t => t.TypeName).FirstOrDefault();
                    address.BillingAddressTypeID = 3;


                    AddAuditRecordToMember("Member Address " + newAddress.Mnemonic, "Billing Address Type", address.ID, oldBillingAddressType, newBillingAddressType, userID, "Added New Billing");
                }
            }

            return newAddress;
        }





        /// <summary>
        /// Add Member Audit Record to the entity
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <param name="keyValue"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="UserID"></param>
        /// <param name="process"></param>
        /// <returns></returns>
        protected internal MemberAudit AddAuditRecordToMember(string tableName, string columnName, int keyValue, string oldValue, string newValue, int UserID, string process)
        {
            var MemberAuditService = new MemberAuditES(unitOfWork);
            var auditRow = MemberAuditService.AddNewAuditRecord(tableName, columnName, keyValue, oldValue, newValue, UserID, process);
            return auditRow;
        }

        /// <summary>
        /// Activates a member subscription and sets their required renewal date on their member product
        /// </summary>
        /// <param name="memberProduct"></param>
        /// <param name="memberProductID"></param>
        protected internal MemberProduct ActivateSubscription(MemberProduct memberProduct, int memberProductID, int clientStatusID, DateTime renewalDate)
        {
            if (memberProduct == null)
                memberProduct = GetProductByID(memberProductID);

            if (memberProduct == null)
                throw new NullReferenceException("Member Product not found to activate: " + memberProductID.ToString());

            if (memberProduct.Status && memberProduct.JoinDate.HasValue)
                return null;
            memberProduct.Status = true;
            memberProduct.JoinDate = memberProduct.MembershipRenewalDate;
            memberProduct.ClientStatusID = clientStatusID;
            memberProduct.MembershipRenewalDate = renewalDate;

            return memberProduct;

        }

        protected internal MemberRenewal ActivateRenewal(int renewalID, int userID, Enums.MemberSource sourceID, int subscriptionLength, MenuClientMembershipStatus activeStatus, EasyLinkKVP<string, int> sourceSettings)
        {
            var renewalRepo = new MemberRenewalRepository(unitOfWork);
            var renewal = renewalRepo.GetQueryByID(renewalID).Include(r => r.MemberProduct).FirstOrDefault();
            if (renewal == null)
                throw new NullReferenceException("Could not find renewal for : " + renewalID.ToString());

            var oldClientStatus = renewal.MemberProduct.MenuClientMembershipStatus;
            var oldMembershipRenewalDate = renewal.MemberProduct.MembershipRenewalDate.Value;
            DateTime newRenewalDate;

            if (renewal.NewRenewalDate.HasValue)
                newRenewalDate = renewal.NewRenewalDate.Value;
            else
            {
                newRenewalDate = oldMembershipRenewalDate.AddMonths(subscriptionLength);
            }

            renewal.ActionRequired = false;
            if (renewal.MemberProduct.Status != true)
            {
                renewal.MemberProduct.Status = true;
                AddAuditRecordToMember("Member Product" + (string.IsNullOrWhiteSpace(renewal.MemberProduct.Mnemonic) ? string.Empty : " " + renewal.MemberProduct.Mnemonic), "Status", renewal.MemberProduct.ID, "False", "True", userID, "Activate Renew");
            }
            if (activeStatus.ID != (oldClientStatus == null ? 0 : oldClientStatus.ID))
            {
                renewal.MemberProduct.ClientStatusID = activeStatus.ID;
                AddAuditRecordToMember("Member Product" + (string.IsNullOrWhiteSpace(renewal.MemberProduct.Mnemonic) ? string.Empty : " " + renewal.MemberProduct.Mnemonic), "Client Status", renewal.MemberProduct.ID, oldClientStatus == null ? string.Empty : oldClientStatus.ClientStatus, activeStatus.ClientStatus, userID, "Activate Renew");
            }
            renewal.MemberProduct.MembershipRenewalDate = newRenewalDate;
            AddAuditRecordToMember("Member Product" + (string.IsNullOrWhiteSpace(renewal.MemberProduct.Mnemonic) ? string.Empty : " " + renewal.MemberProduct.Mnemonic), "Membership Renewal Date", renewal.MemberProduct.ID, oldMembershipRenewalDate.ToString("dd MMM yyyy"), newRenewalDate.ToString("dd MMM yyyy"), userID, "Activate Renew");

            //Add new note to the member
            if (sourceSettings != null)
            {
                string overRideDateStatus = string.Empty;
                if (renewal.NewRenewalDate.HasValue)
                    overRideDateStatus = "Activated using New Renewal Date.";

                AddNote(renewal.MemberID, renewal.MemberProductID, userID, string.Format("Member's EHA subscription renewal activated for product {2}. Renewed until {0} via {1}. {3}", newRenewalDate.ToString("dd MMMM yyyy"), sourceSettings.Key, renewal.MemberProduct.Mnemonic, overRideDateStatus), sourceSettings.Value);
            }
            return renewal;
        }

        public Member UpdateMembershipLevelViaRenew(Member member, int memberID, int userID, Enums.MemberSource sourceID, string membershipLevel)
        {
            if (member == null)
                member = GetByID(memberID);
            if (member == null)
                throw new NullReferenceException("Could not find Member : " + memberID.ToString());


            if (!string.IsNullOrWhiteSpace(membershipLevel))
                if (string.CompareOrdinal(membershipLevel, member.ClientMembershipLevel) != 0)
                {
                    AddAuditRecordToMember("Member", "Club Membership Level", member.ID, member.ClientMembershipLevel, membershipLevel, userID, "Renewal");
                    member.ClientMembershipLevel = membershipLevel;
                }

            return member;
        }

        public MemberRenewal RenewMember(Member member, int memberID, MemberProduct memberProduct, int memberProductID, bool activate, int userID, Enums.MemberSource sourceID, Enums.Application appID, DateTime renewalDate, Enums.MemberRenewalAddressChangeType addressChangeID, bool chargeJoinFee, int subscriptionLength, MenuClientMembershipStatus activeStatus, EasyLinkKVP<string, int> sourceSettings, DateTime? overrideRenewalDate)
        {
            if (member == null)
                member = GetByID(memberID);
            if (member == null)
                throw new NullReferenceException("Could not find Member : " + memberID.ToString());

            if (memberProduct == null)
                memberProduct = GetProductByID(memberProductID);
            if (memberProduct == null)
                throw new NullReferenceException("Could not find Member Product: " + memberProductID.ToString());

            var oldClientStatus = memberProduct.MenuClientMembershipStatus;
            var oldMembershipRenewalDate = memberProduct.MembershipRenewalDate.Value;
            DateTime newRenewalDate;

            if (overrideRenewalDate.HasValue)
                newRenewalDate = overrideRenewalDate.Value;
            else
            {
                newRenewalDate = oldMembershipRenewalDate.AddMonths(subscriptionLength);

            }

            MemberRenewal newRenewal = new MemberRenewal();

            //The assignments
            newRenewal.MenuClientMembershipStatus = oldClientStatus;
            newRenewal.DateRenewalDue = oldMembershipRenewalDate;
            newRenewal.InsertedByID = userID;
            newRenewal.InsertedDate = DateTime.Now;
            newRenewal.SourceID = (int)sourceID;
            newRenewal.AddressChangeID = (int)addressChangeID;
            newRenewal.ChargeJoinFee = chargeJoinFee;

            newRenewal.Member = member;
            newRenewal.MemberProduct = memberProduct;

            if (overrideRenewalDate.HasValue)
                newRenewal.NewRenewalDate = overrideRenewalDate.Value;

            this.Context<EasyBuildClientEntities>().MemberRenewal.Add(newRenewal);

            if (activate)
            {
                string mnemonic = string.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? string.Empty : " " + memberProduct.Mnemonic;

                newRenewal.ActionRequired = false;
                if (memberProduct.Status != true)
                {
                    memberProduct.Status = true;
                    AddAuditRecordToMember("Member Product" + mnemonic, "Status", memberProduct.ID, "False", "True", userID, "Renewal");
                }
                if (activeStatus.ID != (oldClientStatus == null ? 0 : oldClientStatus.ID))
                {

                    memberProduct.ClientStatusID = activeStatus.ID;
                    AddAuditRecordToMember("Member Product" + mnemonic, "Client Status", memberProduct.ID, oldClientStatus == null ? string.Empty : oldClientStatus.ClientStatus, activeStatus.ClientStatus, userID, "Renewal");
                }
                memberProduct.MembershipRenewalDate = newRenewalDate;
                AddAuditRecordToMember("Member Product" + mnemonic, "Membership Renewal Date", memberProduct.ID, oldMembershipRenewalDate.ToString("dd MMM yyyy"), newRenewalDate.ToString("dd MMM yyyy"), userID, "Renewal");

                //Add new note to the member
                if (sourceSettings != null)
                {
                    string overRideDateStatus = string.Empty;
                    if (overrideRenewalDate.HasValue)
                        overRideDateStatus = "Renewed using New Renewal Date.";

                    AddNote(member.ID, memberProduct.ID, userID, string.Format("Member's EHA subscription for product {3} renewed until {0} via {1}. {2}", newRenewalDate.ToString("dd MMMM yyyy"), sourceSettings.Key, overRideDateStatus, memberProduct.Mnemonic), sourceSettings.Value);
                }
            }
            else
            {
                newRenewal.ActionRequired = true;
            }
            return newRenewal;
        }

        protected internal MemberProduct CancelSubscription(Member member, int memberID, MemberProduct memberProduct, int memberProductID, int userID, MenuClientMembershipStatus cancelAction)
        {
            if (member == null)
                member = GetByID(memberID);
            if (member == null)
                throw new NullReferenceException("Could not find member for ID : " + memberID.ToString());

            if (memberProduct == null)
                memberProduct = GetProductByID(memberProductID);
            if (memberProduct == null)
                throw new NullReferenceException("Could not find member product for ID : " + memberProductID.ToString());

            string mnemonic = string.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? string.Empty : " " + memberProduct.Mnemonic;

            if (memberProduct.Status == true)
                AddAuditRecordToMember("Member Product" + mnemonic, "Status", memberProduct.ID, "True", "False", userID, "Cancellation");

            if ((memberProduct.ClientStatusID.HasValue == false) || (memberProduct.ClientStatusID.Value != cancelAction.ID))
            {
                var tClientStauts = (memberProduct.ClientStatusID.HasValue == false ? string.Empty : memberProduct.MenuClientMembershipStatus.ClientStatus);
                AddAuditRecordToMember("Member Product" + mnemonic, "Client Status", memberProduct.ID, tClientStauts ?? string.Empty, cancelAction.ClientStatus, userID, "Cancellation");
            }

            foreach (MemberAddress theAddress in memberProduct.MemberAddress)
            {
                theAddress.Status = false;
                AddAuditRecordToMember("Member Address" + (string.IsNullOrWhiteSpace(theAddress.Mnemonic) ? string.Empty : " " + theAddress.Mnemonic), "Status", theAddress.ID, "True", "False", userID, "Cancellation");
            }

            memberProduct.Status = false;
            memberProduct.ClientStatusID = cancelAction.ID;

            return memberProduct;
        }

        /// <summary>
        /// Unrenew a subscription in case where a member is cancelled but a renew file is sent to activate the subscription. Renewal gets rolled back to defualt.
        /// </summary>
        /// <param name="member"></param>
        /// <param name="memberID"></param>
        /// <param name="memberProduct"></param>
        /// <param name="memberProductID"></param>
        /// <param name="userID"></param>
        /// <param name="renewalRecord"></param>
        /// <returns></returns>
        protected internal MemberProduct UnRenewSubscription(Member member, int memberID, MemberProduct memberProduct, int memberProductID, int userID, MemberRenewal renewalRecord, Enums.MemberSource sourceID)
        {
            if (member == null)
                member = GetByID(memberID);
            if (member == null)
                throw new NullReferenceException("Could not find member for ID : " + memberID.ToString());

            if (memberProduct == null)
                memberProduct = GetProductByID(memberProductID);
            if (memberProduct == null)
                throw new NullReferenceException("Could not find member product for ID : " + memberProductID.ToString());


            if (renewalRecord != null)
            {


                //Mark Renewal Record as deleted
                renewalRecord.IsDeleted = true;
                AddAuditRecordToMember("Member Renewal", "Is Deleted", renewalRecord.ID, false.ToString(), true.ToString(), userID, "UnRenew");

                AddAuditRecordToMember("Member Renewal", "Date Renewal Due", renewalRecord.ID, renewalRecord.DateRenewalDue.ToString("dd MMMM yyyy"), string.Empty, userID, "UnRenew");
                AddAuditRecordToMember("Member Renewal", "Inserted Date", renewalRecord.ID, renewalRecord.InsertedDate.ToString("dd MMMM yyyy"), string.Empty, userID, "UnRenew");
                if (renewalRecord.ClientStatusID.HasValue)
                {
                    var clientStatusRepository = new MenuClientMembershipStatusRepository(unitOfWork);
                    var clientStatus = clientStatusRepository.getEntityByID(renewalRecord.ClientStatusID.Value);
                    AddAuditRecordToMember("Member Renewal", "Client Status", renewalRecord.ID, clientStatus.ClientStatus, string.Empty, userID, "UnRenew");
                }
                if (renewalRecord.NewRenewalDate.HasValue)
                    AddAuditRecordToMember("Member Renewal", "New Renewal Date", renewalRecord.ID, renewalRecord.NewRenewalDate.Value.ToString("dd MMMM yyyy"), string.Empty, userID, "UnRenew");

                if (renewalRecord.ActionRequired == false)
                    if (memberProduct.MembershipRenewalDate.HasValue)
                    {
                        //Roll back subscription to its original status.
                        var oldMembershipRenewalDate = DateTime.MinValue;
                        oldMembershipRenewalDate = memberProduct.MembershipRenewalDate.Value;
                        memberProduct.MembershipRenewalDate = renewalRecord.DateRenewalDue;

                        string mnemonic = string.IsNullOrWhiteSpace(memberProduct.Mnemonic) ? string.Empty : " " + memberProduct.Mnemonic;

                        AddAuditRecordToMember("Member Product" + mnemonic, "Membership Renewal Date", memberProduct.ID, oldMembershipRenewalDate.ToString("dd MMMM yyyy"), memberProduct.MembershipRenewalDate.Value.ToString("dd MMMM yyyy"), userID, "UnRenew");
                    }


                //Add new note to the member
                var nameAppIDValue = ConfigurationAS.GetSourceNameAndApplicationIDBySourceID(sourceID);
                if (nameAppIDValue != null)
                    AddNote(member.ID, memberProduct.ID, userID, string.Format("Member's EHA subscription for product {1} unRenewed until {2} via {0}", nameAppIDValue.Key, memberProduct.Mnemonic, memberProduct.MembershipRenewalDate.Value.ToString("dd MMMM yyyy")), nameAppIDValue.Value);

            }

            return memberProduct;
        }

        protected internal MemberNote AddNote(int memberID, int memberProductID, int userID, string noteText, int applicationID, string mnemonic = null)
        {
            MemberNote newNote = new MemberNote();

            newNote.InsertedByID = userID;
            newNote.InsertedDate = DateTime.Now;
            newNote.MemberID = memberID;
            newNote.MemberProductID = memberProductID;
            newNote.ApplicationID = applicationID;
            newNote.Note = noteText;
            newNote.Mnemonic = mnemonic;

            this.Context<EasyBuildClientEntities>().MemberNote.Add(newNote);

            return newNote;

        }

        /// <summary>
        /// Updates the member.
        /// </summary>
        /// <param name="member">The member.</param>
        /// <param name="memberID">The member identifier.</param>
        /// <param name="userID">The user identifier.</param>
        /// <param name="sourceID">The source identifier.</param>
        /// <param name="salutationID">The salutation identifier.</param>
        /// <param name="firstname">The firstname.</param>
        /// <param name="lastname">The lastname.</param>
        /// <param name="dateOfBirth">The date of birth.</param>
        /// <param name="phone">The phone.</param>
        /// <param name="mobile">The mobile.</param>
        /// <returns></returns>
        /// <exception cref="System.NullReferenceException">Could not find member for ID : " + memberID.ToString()</exception>
        protected internal Member UpdateMember(Member member, int memberID, int userID, Enums.MemberSource sourceID, int? salutationID, string firstname, string lastname, DateTime? dateOfBirth, string phone, string mobile, string email, string membershipLevel, List<EasyLinkKVP<string, string>> customField)
        {
            if (member == null)
                member = GetByID(memberID);
            if (member == null)
                throw new NullReferenceException("Could not find member for ID : " + memberID.ToString());


            bool updated = false;
            string old = string.Empty, newval = string.Empty;

            if (salutationID.HasValue)
                if (salutationID != member.SalutationID)
                {
                    old = ApplicationServices.EasyBuildAS.GetSalutationName(member.SalutationID);
                    newval = ApplicationServices.EasyBuildAS.GetSalutationName(salutationID.Value);
                    AddAuditRecordToMember("Member", "Salutation", member.ID, old, newval, userID, "Client Update");
                    member.SalutationID = salutationID.Value;
                    updated = true;
                }
            if (!string.IsNullOrWhiteSpace(firstname))
                if (string.CompareOrdinal(firstname, member.FirstName) != 0)
                {
                    AddAuditRecordToMember("Member", "First Name", member.ID, member.FirstName, firstname, userID, "Client Update");
                    member.FirstName = firstname;
                    updated = true;
                }
            if (!string.IsNullOrWhiteSpace(lastname))
                if (string.CompareOrdinal(lastname, member.LastName) != 0)
                {
                    AddAuditRecordToMember("Member", "Last Name", member.ID, member.LastName, lastname, userID, "Client Update");
                    member.LastName = lastname;
                    updated = true;
                }
            if (dateOfBirth.HasValue)
                if ((!member.DateOfBirth.HasValue) || (DateTime.Compare(member.DateOfBirth.Value, dateOfBirth.Value) != 0))
                {
                    old = member.DateOfBirth.HasValue ? member.DateOfBirth.Value.ToString("dd MMM yyyy") : string.Empty;
                    AddAuditRecordToMember("Member", "Date Of Birth", member.ID, old, dateOfBirth.Value.ToString("dd MMM yyyy"), userID, "Client Update");
                    member.DateOfBirth = dateOfBirth;
                    updated = true;
                }
            if (!string.IsNullOrWhiteSpace(phone))
                if (string.CompareOrdinal(phone, member.Phone) != 0)
                {
                    AddAuditRecordToMember("Member", "Phone", member.ID, member.Phone, phone, userID, "Client Update");
                    member.Phone = phone;
                    updated = true;
                }
            if (!string.IsNullOrWhiteSpace(mobile))
                if (string.CompareOrdinal(mobile, member.Mobile) != 0)
                {
                    AddAuditRecordToMember("Member", "Mobile", member.ID, member.Mobile, mobile, userID, "Client Update");
                    member.Mobile = mobile;
                    updated = true;
                }
            if (!string.IsNullOrWhiteSpace(email))
                if (string.CompareOrdinal(email, member.Email) != 0)
                {
                    AddAuditRecordToMember("Member", "Email", member.ID, member.Email, email, userID, "Client Update");
                    member.Email = email;
                    updated = true;
                }
            if (!string.IsNullOrWhiteSpace(membershipLevel))
                if (string.CompareOrdinal(membershipLevel, member.ClientMembershipLevel) != 0)
                {
                    AddAuditRecordToMember("Member", "Club Membership Level", member.ID, member.ClientMembershipLevel, membershipLevel, userID, "Client Update");
                    member.ClientMembershipLevel = membershipLevel;
                    updated = true;
                }

            if (customField != null)
                if (member.CustomField == null)
                {
                    member.CustomField = EasyLinkKVPHelper.Serialize(customField);
                    updated = true;
                }
                else
                {
                    var existingcustomfield = EasyLinkKVPHelper.Deserialize(member.CustomField);
                    bool updatedLocal = false;
                    foreach (var x in customField)
                    {
                        var temp = existingcustomfield.Where(cd => string.CompareOrdinal(cd.Key ?? string.Empty, x.Key ?? string.Empty) == 0).FirstOrDefault();
                        if (temp == null)
                        {
                            existingcustomfield.Add(x);
                            updatedLocal = true;
                        }
                        else
                        {
                            if (string.CompareOrdinal(temp.Value ?? string.Empty, x.Value ?? string.Empty) != 0)
                            {
                                temp.Value = x.Value;
                                updatedLocal = true;
                            }
                        }
                    }
                    if (updatedLocal)
                    {
                        member.CustomField = EasyLinkKVPHelper.Serialize(existingcustomfield);
                        updated = true;
                    }
                }

            return updated ? member : null;
        }

        /// <summary>
        /// Updates the member address.
        /// </summary>
        /// <param name="memberAddress">The member address.</param>
        /// <param name="memberAddressID">The member address identifier.</param>
        /// <param name="userID">The user identifier.</param>
        /// <param name="sourceID">The source identifier.</param>
        /// <param name="updateableAddress">The address values to apply.</param>
        /// <param name="ignoreBillingAddress">Skips the billing address type update; set once another address took over billing.</param>
        /// <returns></returns>
        /// <exception cref="System.NullReferenceException">Could not find member address for ID : " + memberAddressID.ToString()</exception>
        public MemberAddress UpdateMemberAddress(MemberAddress memberAddress, int memberAddressID, int userID, Enums.MemberSource sourceID, DTO.CRM.UpdateMemberAddressDTO updateableAddress, ref bool ignoreBillingAddress)
        {
            if (memberAddress == null)
                memberAddress = GetAddressByID(memberAddressID);
            if (memberAddress == null)
                throw new NullReferenceException("Could not find member address for ID : " + memberAddressID.ToString());



            bool updated = false;
            string old, newval;
            string mnemonic = string.IsNullOrWhiteSpace(memberAddress.Mnemonic) ? string.Empty : " " + memberAddress.Mnemonic;

            if (updateableAddress.OccupanceType.HasValue)
                if (memberAddress.AddressOccupanceTypeID != (int)updateableAddress.OccupanceType.Value)
                {
                    updated = true;

                    var occupanceTypeRepository = new MenuAddressOccupanceTypeRepository(unitOfWork);

                    old = occupanceTypeRepository.GetQueryByID(memberAddress.AddressOccupanceTypeID).Select(o => o.Name).FirstOrDefault();
                    newval = occupanceTypeRepository.GetQueryByID((int)updateableAddress.OccupanceType.Value).Select(o => o.Name).FirstOrDefault();

                    AddAuditRecordToMember("Member Address" + mnemonic, "Occupance Type", memberAddress.ID, old, newval, userID, "Client Update");
                    memberAddress.AddressOccupanceTypeID = (int)updateableAddress.OccupanceType.Value;
                }

            // only this address takes the new billing type; the other billing addresses are retired,
            // and ignoreBillingAddress is returned to the caller so it skips them.
            if (!ignoreBillingAddress)
                if (updateableAddress.BillingAddressType.HasValue)
                {
                    if (updateableAddress.BillingAddressType.Value != (EasyLinkGlobals.Enums.MemberBillingAddressType)memberAddress.BillingAddressTypeID)
                    {
                        updated = true;

                        var billingAddressTypeRepository = new MenuMemberBillingAddressTypeRepository(unitOfWork);

                        newval = billingAddressTypeRepository.GetQueryByID((int)updateableAddress.BillingAddressType.Value).Select(t => t.TypeName).FirstOrDefault();
                        old = billingAddressTypeRepository.GetQueryByID(memberAddress.BillingAddressTypeID).Select(t => t.TypeName).FirstOrDefault();

                        AddAuditRecordToMember("Member Address" + mnemonic, "Billing Address Type", memberAddress.ID, old, newval, userID, "Client Update");
                        memberAddress.BillingAddressTypeID = (int)updateableAddress.BillingAddressType.Value;
                        memberAddress.BillingAddress = CheckBillingAddressType(updateableAddress.BillingAddressType.Value);

                        //Ensure only one instance of billing address, so deactivate all other addresses first if neccessary
                        if (memberAddress.BillingAddress)
                        {
                            ignoreBillingAddress = true;
                            var addresses = GetMemberAddresses(memberAddress.MemberID);

                            foreach (var address in addresses)
                            {
                                if (address.ID != memberAddress.ID)
                                    if (address.BillingAddress == true)
                                    {
                                        // addresses of billing type 2 are also set to inactive
                                        if (address.BillingAddressTypeID == 2)
                                        {
                                            if (address.Status == true)
                                                AddAuditRecordToMember("Member Address" + mnemonic, "Status", address.ID, true.ToString(), false.ToString(), userID, "Added New Billing");

                                            address.Status = false;
                                        }


                                        address.BillingAddress = false;

                                        var billingAddressTypeRepository1 = new MenuMemberBillingAddressTypeRepository(unitOfWork);
                                        var oldBillingAddressType = billingAddressTypeRepository1.GetQueryByID(address.BillingAddressTypeID).Select(t => t.TypeName).FirstOrDefault();
                                        var newBillingAddressType = billingAddressTypeRepository1.GetQueryByID(3).Select(t => t.TypeName).FirstOrDefault();
                                        address.BillingAddressTypeID = 3;

                                        AddAuditRecordToMember("Member Address" + mnemonic, "Billing Address Type", address.ID, oldBillingAddressType, newBillingAddressType, userID, "Added New Billing");
                                    }
                            }
                        }

                    }

                }

            if (updateableAddress.SuburbID.HasValue)
                if (updateableAddress.SuburbID.Value != memberAddress.SuburbID)
                {
                    updated = true;
                    var suburbRepository = new MenuSuburbRepository(unitOfWork);
                    old = suburbRepository.GetQueryByID(memberAddress.SuburbID).Select(s => s.Name).FirstOrDefault();
                    newval = suburbRepository.GetQueryByID(updateableAddress.SuburbID.Value).Select(s => s.Name).FirstOrDefault();

                    AddAuditRecordToMember("Member Address" + mnemonic, "Suburb", memberAddress.ID, old, newval, userID, "Client Update");
                    memberAddress.SuburbID = updateableAddress.SuburbID.Value;
                }
            if (updateableAddress.StreetTypeID.HasValue)
                if (updateableAddress.StreetTypeID.Value != memberAddress.StreetTypeID)
                {
                    updated = true;
                    var streetTypeRepository = new MenuStreetTypeRepository(unitOfWork);
                    old = streetTypeRepository.GetQueryByID(memberAddress.StreetTypeID).Select(s => s.Name).FirstOrDefault();
                    if (updateableAddress.IsPOBox)
                        newval = "PO Box";
                    else
                    {
                        newval = streetTypeRepository.GetQueryByID(updateableAddress.StreetTypeID.Value).Select(s => s.Name).FirstOrDefault();
                    }
                    AddAuditRecordToMember("Member Address" + mnemonic, "Street Type", memberAddress.ID, old, newval, userID, "Client Update");
                    memberAddress.StreetTypeID = updateableAddress.StreetTypeID.Value;
                    memberAddress.IsPOBox = updateableAddress.IsPOBox;
                }
            if (!string.IsNullOrWhiteSpace(updateableAddress.StreetNumber))
                if (!updateableAddress.StreetNumber.Equals(memberAddress.StreetNumber, StringComparison.CurrentCultureIgnoreCase))
                {
                    updated = true;
                    AddAuditRecordToMember("Member Address" + mnemonic, "Street Number", memberAddress.ID, memberAddress.StreetNumber, updateableAddress.StreetNumber, userID, "Client Update");
                    memberAddress.StreetNumber = updateableAddress.StreetNumber;
                }
            if (!string.IsNullOrWhiteSpace(updateableAddress.StreetName))
                if (!updateableAddress.StreetName.Equals(memberAddress.StreetName, StringComparison.CurrentCultureIgnoreCase))
                {
                    updated = true;
                    AddAuditRecordToMember("Member Address" + mnemonic, "Street Name", memberAddress.ID, memberAddress.StreetName, updateableAddress.StreetName, userID, "Client Update");
                    memberAddress.StreetName = updateableAddress.StreetName;
                }
            if (!string.IsNullOrWhiteSpace(updateableAddress.StreetSuffix))
                if (!updateableAddress.StreetSuffix.Equals(memberAddress.StreetSuffix, StringComparison.CurrentCultureIgnoreCase))
                {
                    updated = true;
                    AddAuditRecordToMember("Member Address" + mnemonic, "Street Suffix", memberAddress.ID, memberAddress.StreetSuffix, updateableAddress.StreetSuffix, userID, "Client Update");
                    memberAddress.StreetSuffix = updateableAddress.StreetSuffix;
                }
            if (!string.IsNullOrWhiteSpace(updateableAddress.DeliveryPointID))
                if (!updateableAddress.DeliveryPointID.Equals(memberAddress.DeliveryPointID, StringComparison.CurrentCultureIgnoreCase))
                {
                    updated = true;
                    AddAuditRecordToMember("Member Address" + mnemonic, "Delivery Point ID", memberAddress.ID, memberAddress.DeliveryPointID, updateableAddress.DeliveryPointID, userID, "Client Update");
                    memberAddress.DeliveryPointID = updateableAddress.DeliveryPointID;
                }

            return updated ? memberAddress : null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the by identifier.
        /// </summary>
        /// <param name="memberID">The member identifier.</param>
        /// <returns></returns>
        private Member GetByID(int memberID)
        {
            var memberRepository = new MemberRepository(unitOfWork);
            return memberRepository.getEntityByID(memberID);
        }

        /// <summary>
        /// Gets the product by identifier.
        /// </summary>
        /// <param name="memberProductID">The member product identifier.</param>
        /// <returns></returns>
        private MemberProduct GetProductByID(int memberProductID)
        {
            var memberProductRepository = new MemberProductRepository(unitOfWork);
            return memberProductRepository.getEntityByID(memberProductID);
        }

        /// <summary>
        /// Gets the address by identifier.
        /// </summary>
        /// <param name="addressID">The address identifier.</param>
        /// <returns></returns>
        private MemberAddress GetAddressByID(int addressID)
        {
            var repo = new MemberRepository(unitOfWork);
            return repo.GetMemberAddressQuery().Where(a => a.ID == addressID).FirstOrDefault();
        }

        /// <summary>
        /// Finds the address by member identifier mnemonic.
        /// </summary>
        /// <param name="memberID">The member identifier.</param>
        /// <param name="mnemonic">The mnemonic.</param>
        /// <returns></returns>
        private MemberAddress FindAddressByMemberIDMnemonic(int memberID, string mnemonic)
        {
            var repo = new MemberRepository(unitOfWork);
            return repo.GetMemberAddressQuery().Where(a => a.MemberID == memberID && a.Mnemonic.Equals(mnemonic, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
        }

        /// <summary>
        /// Checks if address exists for the member.
        /// </summary>
        /// <param name="memberID"></param>
        /// <param name="streetNo"></param>
        /// <param name="streetName"></param>
        /// <param name="streetTypeID"></param>
        /// <param name="suburbID"></param>
        /// <returns></returns>
        private bool CheckIfAddressExists(int memberID, string streetNo, string streetName, int streetTypeID, int suburbID)
        {
            var repo = new MemberRepository(unitOfWork);
            var matchingRows = repo.GetMemberAddressQuery().Where(a =>
                                                        a.MemberID == memberID &&
                                                        a.SuburbID == suburbID &&
                                                        a.StreetTypeID == streetTypeID &&
                                                        a.StreetName.Equals(streetName, StringComparison.CurrentCultureIgnoreCase) &&
                                                        a.StreetNumber.Equals(streetNo, StringComparison.CurrentCultureIgnoreCase)
                                                        ).Count();

            return matchingRows > 0;
        }

        private MemberAddress GetAddressIfDeactivated(int memberID, string streetNo, string streetName, int streetTypeID, int suburbID)
        {
            var repo = new MemberRepository(unitOfWork);
            var deactivatedAddress = repo.GetMemberAddressQuery().Where(a => a.MemberID == memberID &&
                                                                            a.Status == false &&
                                                                            a.SuburbID == suburbID &&
                                                                            a.StreetTypeID == streetTypeID &&
                                                                            a.StreetName.Equals(streetName, StringComparison.CurrentCultureIgnoreCase) &&
                                                                            a.StreetNumber.Equals(streetNo, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

            return deactivatedAddress;
        }

        /// <summary>
        /// Returns the last member address mnemonic
        /// </summary>
        /// <param name="memberID"></param>
        /// <returns></returns>
        private string GetLastMemberAddressMnemonic(int memberID)
        {
            var repo = new MemberRepository(unitOfWork);

            string retVal = repo.GetMemberAddressQuery().Where(a => a.MemberID == memberID).OrderByDescending(a => a.ID).Select(a => a.Mnemonic).FirstOrDefault();

            return retVal;
        }

        /// <summary>
        /// Gets member address list.
        /// </summary>
        /// <param name="memberID">MemberID number</param>
        /// <returns>List of active Member Addresses for provided MemberID</returns>
        private List<MemberAddress> GetMemberAddresses(int memberID)
        {
            var repo = new MemberRepository(unitOfWork);
            return repo.GetMemberAddressQuery().Where(a => a.MemberID == memberID && a.Status == true).ToList();
        }

        private bool CheckBillingAddressType(EasyLinkGlobals.Enums.MemberBillingAddressType billingType)
        {
            if (billingAddressTypes == null)
            {
                var billingAddressCheckType = new MenuMemberBillingAddressTypeRepository(unitOfWork);
                billingAddressTypes = billingAddressCheckType.GetTypesForBillingCheck();
            }
            return billingAddressTypes.Where(_t => _t.Key == (int)billingType).Select(_t => _t.Value).FirstOrDefault();
        }

        #endregion
    }
}
