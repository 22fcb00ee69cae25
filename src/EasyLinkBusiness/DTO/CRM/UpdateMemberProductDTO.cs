using System;
using System.Collections.Generic;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DTO.CRM
{
    /// <summary>
    /// Archived Elements:
    /// ShipToStoreID
    /// </summary>
    public class UpdateMemberProductDTO
    {
        private int mMemberProductID;

        private List<EasyLinkKVP<string, string>> mCustomField;

        private string mMnemonic;
        private int? mClientStatusID;
        private int? mProductID;

        private int? mSourceID;

        private bool? mAcceptProductTC;

        private DateTime? mJoinDate;
        private bool? mJOI;

        private int? mReferralSourceID;
        private string mReferrerCode;

        private DateTime? mRenewalDate;

        private List<UpdateMemberAddressDTO> mAddresses;

        private string mCosigner;

        private string mChangeStatus;

        public UpdateMemberProductDTO()
        {

        }

        #region Properties
        public int MemberProductID
        {
            get { return mMemberProductID; }
            set { mMemberProductID = value; }
        }

        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public List<EasyLinkKVP<string, string>> CustomField
        {
            get { return mCustomField; }
            set { mCustomField = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public string Mnemonic
        {
            get { return mMnemonic; }
            set { mMnemonic = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public int? ClientStatusID
        {
            get { return mClientStatusID; }
            set { mClientStatusID = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public int? ProductID
        {
            get { return mProductID; }
            set { mProductID = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public int? MemberSourceID
        {
            get { return mSourceID; }
            set { mSourceID = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public bool? AcceptProductTC
        {
            get { return mAcceptProductTC; }
            set { mAcceptProductTC = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public DateTime? JoinDate
        {
            get { return mJoinDate; }
            set { mJoinDate = value; }
        }
        public bool? JoinedAtIncident
        {
            get { return mJOI; }
            set { mJOI = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public int? ReferralSourceID
        {
            get { return mReferralSourceID; }
            set { mReferralSourceID = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public string ClientReferrerCode
        {
            get { return mReferrerCode; }
            set { mReferrerCode = value; }
        }
        /// <summary>
        /// Membership Subscription Product Level
        /// </summary>
        public DateTime? MembershipRenewalDate
        {
            get { return mRenewalDate; }
            set { mRenewalDate = value; }
        }

        public List<UpdateMemberAddressDTO> Addresses
        {
            get { return mAddresses; }
            set { mAddresses = value; }
        }

        public string Cosigner
        {
            get { return mCosigner; }
            set { mCosigner = value; }
        }

        public string ChangeStatus
        {
            get { return mChangeStatus; }
            set { mChangeStatus = value; }
        }
        #endregion
    }
} // EasyLinkBusiness.DTO.CRM
