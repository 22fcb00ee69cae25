using System;
using System.Collections.Generic;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DTO.CRM
{
	public class AddMemberProductDTO
	{

		private List<EasyLinkKVP<String, String>> mCustomField;
		public List<EasyLinkKVP<String, String>> CustomField
		{
			get { return mCustomField; }
			set { mCustomField = value; }
		}

		private string mMnemonic;
		public string Mnemonic
		{
			get { return mMnemonic; }
			set { mMnemonic = value; }
		}

		private int mClientStatusID;
		public int ClientStatusID
		{
			get { return mClientStatusID; }
			set { mClientStatusID = value; }
		}

		private int mProductID;
		public int ProductID
		{
			get { return mProductID; }
			set { mProductID = value; }
		}

		private int mSourceID;
		public int MemberSourceID
		{
			get { return mSourceID; }
			set { mSourceID = value; }
		}

		private bool? mAcceptProductTC;
		public bool? AcceptProductTC
		{
			get { return mAcceptProductTC; }
			set { mAcceptProductTC = value; }
		}

		private DateTime mJoinDate;
		public DateTime JoinDate
		{
			get { return mJoinDate; }
			set { mJoinDate = value; }
		}

		private bool mJOI;
		public bool JoinedAtIncident
		{
			get { return this.mJOI; }
			set { this.mJOI = value; }
		}

		private int? mReferralSourceID;
		public int? ReferralSourceID
		{
			get { return mReferralSourceID; }
			set { mReferralSourceID = value; }
		}

		private string mReferrerCode;
		public string ClientReferrerCode
		{
			get { return mReferrerCode; }
			set { mReferrerCode = value; }
		}

		private DateTime? mRenewalDate;
		public DateTime? MembershipRenewalDate
		{
			get { return mRenewalDate; }
			set { mRenewalDate = value; }
		}

		private List<AddMemberAddressDTO> mAddresses;
		public List<AddMemberAddressDTO> Addresses
		{
			get { return mAddresses; }
			set { mAddresses = value; }
		}

		private string mCosigner;
		public string Cosigner
		{
			get { return mCosigner; }
			set { mCosigner = value; }
		}

		private int mMemberProductID;

		public int MemberProductID
		{
			get { return mMemberProductID; }
			set { mMemberProductID = value; }
		}

		private string mChangeStatus;

		public string ChangeStatus
		{
			get { return mChangeStatus; }
			set { mChangeStatus = value; }
		}

	}
}
