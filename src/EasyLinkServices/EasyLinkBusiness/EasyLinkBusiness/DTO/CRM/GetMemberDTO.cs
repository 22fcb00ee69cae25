using System;
using System.Collections.Generic;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.CRM
{
	public class GetMemberDTO
	{
		private Member mMember;
		public Member Member
		{
			get { return mMember; }
			set { mMember = value; }
		}

		private List<MenuClientMembershipStatus> mClientStatus;
		public List<MenuClientMembershipStatus> ClientStatuses
		{
			get { return mClientStatus; }
			set { mClientStatus = value; }
		}

		private List<MenuStreetType> mStreetTypes;
		public List<MenuStreetType> StreetTypes
		{
			get { return mStreetTypes; }
			set { mStreetTypes = value; }
		}

		private List<MenuCountryStateCitySuburb> mSuburbs;
		public List<MenuCountryStateCitySuburb> Suburbs
		{
			get { return mSuburbs; }
			set { mSuburbs = value; }
		}
		private List<MenuCountryState> mStates;
		public List <MenuCountryState> States
		{
			get { return mStates; }
			set { mStates = value; }
		}

		private MenuSalutation mSal;
		public MenuSalutation Salutation
		{
			get { return mSal; }
			set { mSal = value; }
		}

		private List<MemberAudit> mAudit;
		public List<MemberAudit> AuditTrail
		{
			get { return mAudit; }
			set { mAudit = value; }
		}

		private bool mFound;
		public bool Found
		{
			get { return mFound; }
			set { mFound = value; }
		}

		private bool mDenied;
		public bool Denied
		{
			get { return mDenied; }
			set { mDenied = value; }
		}

		private string mReferralSource;
		public string ReferralSource
		{
			get { return mReferralSource; }
			set { mReferralSource = value; }
		}

		private string _ReferralCode;

		public string ReferralCode
		{
			get { return this._ReferralCode; }
			set { this._ReferralCode = value; }
		}
		private List<MenuPaymentType> mPaymentTypes;
		public List<MenuPaymentType> PaymentTypes
		{
			get { return mPaymentTypes; }
			set { mPaymentTypes = value; }
		}

		private List<EasyLinkKVP<int, String>> mEasybuildUsers;
		public List<EasyLinkKVP<int, String>> EasyBuildUsers
		{
			get { return mEasybuildUsers; }
			set { mEasybuildUsers = value; }
		}

		private List<EasyLinkKVP<int, String>> mEasyLinkUsers;
		public List<EasyLinkKVP<int, String>> EasyLinkUsers
		{
			get { return mEasyLinkUsers; }
			set { mEasyLinkUsers = value; }
		}

		private List<EasyLinkKVP<int, String>> mPortalUsers;
		public List<EasyLinkKVP<int, String>> PortalUsers
		{
			get { return mPortalUsers; }
			set { mPortalUsers = value; }
		}

		private List<MenuTransferType> mTransferTypes;
		public List<MenuTransferType> TransferTypes
		{
			get { return mTransferTypes; }
			set { mTransferTypes = value; }
		}

		private List<EasyLinkKVP<int, int>> mTransferLookup;
		public List<EasyLinkKVP<int, int>> TransferLookup
		{
			get { return mTransferLookup; }
			set { mTransferLookup = value; }
		}
		
		private List<EasyLinkKVP<string, string>> mSubscriberCustomFields;
		public List<EasyLinkKVP<string, string>> SubscriberCustomFields
		{
			get { return mSubscriberCustomFields; }
			set { mSubscriberCustomFields = value; }
		}


		private Dictionary<int, List<EasyLinkKVP<string, string>>> mProductCustomFields;
		public Dictionary<int, List<EasyLinkKVP<string, string>>> ProductCustomFields
		{
			get { return mProductCustomFields; }
			set { mProductCustomFields = value; }
		}
		private List<EasyLinkKVP<int, string>> mBillingAddressType;

		public List<EasyLinkKVP<int, string>> BillingAddressTypeLookup
		{
			get { return mBillingAddressType; }
			set { mBillingAddressType = value; }
		}

		private List<MenuClientSubscriptionProduct> mProducts;
		public List<MenuClientSubscriptionProduct> ProductLookup
		{
			get { return mProducts; }
			set { mProducts = value; }
		}

		private List<EasyLinkKVP<int, string>> mOccupanceType;

		public List<EasyLinkKVP<int, string>> OccupanceTypeLookup
		{
			get { return mOccupanceType; }
			set { mOccupanceType = value; }
		}
		private string mUnstructuredAddress;
		public string UnstructuredAddress
		{
			get { return this.mUnstructuredAddress; }
			set { this.mUnstructuredAddress = value; }
		}
		
	}
}
