using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.CRM
{
    /// <summary>
    /// Archived Elements:
    /// UseForRVDemo
    /// </summary>
    public class UpdateMemberDeetsDTO
    {
        private int mMemberID;
        private int? mSalutationID;
        private string mFirstName;
        private string mLastName;
        private DateTime? mDateOfBirth;

        private string mClientMemberNumber;

        private string mPhone;
        private string mMobile;
        private string mEmail;

        private string mMembershipLevel;

        private int? mClientID;

        private string mGender;

        private string mTempMemberNo;

        private int? mPrimaryContactMethodID;

        private bool? mAcceptCompanyTC;
        private bool? mMarketingConsent;
        private bool? mElectMarketConsent;

        private bool mExistingClientMember;

        private int? mSourceID;

        private List<EasyLinkKVP<string,string>> mCustomField;

        //List of products -- passed as list of UpdateMemberProductDTO
        List<UpdateMemberProductDTO> mProducts;

        UpdateMemberAddressDTO mBillingAddress;

        public UpdateMemberDeetsDTO()
        {
        }

        #region Properties
        public int MemberID
        {
            get { return mMemberID; }
            set { mMemberID = value; }
        }

        public int? SalutationID
        {
            get { return mSalutationID; }
            set { mSalutationID = value; }
        }

        public string FirstName
        {
            get { return mFirstName; }
            set { mFirstName = value; }
        }

        public string LastName
        {
            get { return mLastName; }
            set { mLastName = value; }
        }

        public DateTime? DateOfBirth
        {
            get { return mDateOfBirth; }
            set { mDateOfBirth = value; }
        }

        public string ClientMemberNumber
        {
            get { return mClientMemberNumber; }
            set { mClientMemberNumber = value; }
        }

        public string Phone
        {
            get { return mPhone; }
            set { mPhone = value; }
        }

        public string Mobile
        {
            get { return mMobile; }
            set { mMobile = value; }
        }

        public string Email
        {
            get { return mEmail; }
            set { mEmail = value; }
        }

        public string ClientMembershipLevel
        {
            get { return mMembershipLevel; }
            set { mMembershipLevel = value; }
        }

        public int? ClientCompanyID
        {
            get { return mClientID; }
            set { mClientID = value; }
        }

        public string Gender
        {
            get { return mGender; }
            set { mGender = value; }
        }

        public string TempMemberNumber
        {
            get { return mTempMemberNo; }
            set { mTempMemberNo = value; }
        }
        public int? PrimaryContactMethodID
        {
            get { return mPrimaryContactMethodID; }
            set { mPrimaryContactMethodID = value; }
        }

        public bool? AcceptCompanyTC
        {
            get { return mAcceptCompanyTC; }
            set { mAcceptCompanyTC = value; }
        }

        public bool? MarketingConsent
        {
            get { return mMarketingConsent; }
            set { mMarketingConsent = value; }
        }

        public bool? ElectronicMarketingConsent
        {
            get { return mElectMarketConsent; }
            set { mElectMarketConsent = value; }
        }

        public bool ExistingClientMember
        {
            get { return mExistingClientMember; }
            set { mExistingClientMember = value; }
        }

        public int? MemberSourceID
        {
            get { return mSourceID; }
            set { mSourceID = value; }
        }

        public List<EasyLinkKVP<string, string>> CustomField
        {
            get { return mCustomField; }
            set { mCustomField = value; }
        }

        public List<UpdateMemberProductDTO> ProductPortfolio
        {
            get { return mProducts; }
            set { mProducts = value; }
        }

        public UpdateMemberAddressDTO BillingAddress
        {
            get { return mBillingAddress; }
            set { mBillingAddress = value; }
        }
        #endregion
        #region Helper methods
        /// <summary>
        /// method to get list of primary-key, member-product ids, for the member that is being updated
        /// this is to determine which subscriptions are eligible to be updated.
        /// </summary>
        protected internal List<int> GetAllSubscriptionProductIDs()
        {
            List<int> _mpIDs = new List<int>();

            if (mProducts != null)
                _mpIDs.AddRange(mProducts.Select(_pp => _pp.MemberProductID).Distinct().ToList());

            return _mpIDs;
        }

        protected internal Dictionary<int, UpdateMemberAddressDTO> GetAllAddresses()
        {
            Dictionary<int, UpdateMemberAddressDTO> _keyAddressList = new Dictionary<int, UpdateMemberAddressDTO>();

            if (mProducts != null)
                //while there appears to be one address linked to each memberproduct, they can often share the same
                //address.Use a dictionary to store all the unique addresses on hand, then that can be supplied to the MemberAddress
                //update.
                foreach (UpdateMemberProductDTO _pp in mProducts)
                    if (_pp.Addresses != null)
                        foreach (UpdateMemberAddressDTO _address in _pp.Addresses)
                            if (!_keyAddressList.ContainsKey(_address.AddressID))
                                _keyAddressList.Add(_address.AddressID, _address);
            return _keyAddressList;
        }
        #endregion
    }
} // EasyLinkBusiness.DTO.CRM
