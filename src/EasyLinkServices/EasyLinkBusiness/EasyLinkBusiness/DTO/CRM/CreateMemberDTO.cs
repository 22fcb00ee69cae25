using System;
using System.Collections.Generic;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DTO.CRM
{
	public class CreateMemberDTO
	{

		private int mSalutationID;
		public int SalutationID
		{
			get { return mSalutationID; }
			set { mSalutationID = value; }
		}

		private string mFirstName;
		public string FirstName
		{
			get { return mFirstName; }
			set { mFirstName = value; }
		}

		private string mLastName;
		public string LastName
		{
			get { return mLastName; }
			set { mLastName = value; }
		}

		private DateTime? mDateOfBirth;
		public DateTime? DateOfBirth
		{
			get { return mDateOfBirth; }
			set { mDateOfBirth = value; }
		}

		private string mClientMemberNumber;
		public string ClientMemberNumber
		{
			get { return mClientMemberNumber; }
			set { mClientMemberNumber = value; }
		}

		private string mPhone;
		public string Phone
		{
			get { return mPhone; }
			set { mPhone = value; }
		}

		private string mMobile;
		public string Mobile
		{
			get { return mMobile; }
			set { mMobile = value; }
		}

		private string mEmail;
		public string Email
		{
			get { return mEmail; }
			set { mEmail = value; }
		}

		private string mMembershipLevel;
		public string ClientMembershipLevel
		{
			get { return mMembershipLevel; }
			set { mMembershipLevel = value; }
		}

		private int mClientID;
		public int ClientCompanyID
		{
			get { return mClientID; }
			set { mClientID = value; }
		}

		private string mGender;
		public string Gender
		{
			get { return mGender; }
			set { mGender = value; }
		}

		private String mTempMemberNo;
		public String TempMemberNumber
		{
			get { return mTempMemberNo; }
			set { mTempMemberNo = value; }
		}

		private int? mPrimaryContactMethodID;
		public int? PrimaryContactMethodID
		{
			get { return mPrimaryContactMethodID; }
			set { mPrimaryContactMethodID = value; }
		}

		private bool? mAcceptCompanyTC;
		public bool? AcceptCompanyTC
		{
			get { return mAcceptCompanyTC; }
			set { mAcceptCompanyTC = value; }
		}

		private bool? mMarketingConsent;
		public bool? MarketingConsent
		{
			get { return mMarketingConsent; }
			set { mMarketingConsent = value; }
		}

		private bool? mElectMarketConsent;
		public bool? ElectronicMarketingConsent
		{
			get { return mElectMarketConsent; }
			set { mElectMarketConsent = value; }
		}

		private bool mExistingClientMember;
		public bool ExistingClientMember
		{
			get { return mExistingClientMember; }
			set { mExistingClientMember = value; }
		}

		private int mSourceID;
		public int MemberSourceID
		{
			get { return mSourceID; }
			set { mSourceID = value; }
		}

		private List<EasyLinkKVP<String, String>> mCustomField;
		public List<EasyLinkKVP<String, String>> CustomField
		{
			get { return mCustomField; }
			set { mCustomField = value; }
		}

		private List<AddMemberProductDTO> mProducts;
		public List<AddMemberProductDTO> ProductPortfolio
		{
			get { return mProducts; }
			set { mProducts = value; }
		}

		private AddMemberAddressDTO mBillingAddress;
		public AddMemberAddressDTO BillingAddress
		{
			get { return mBillingAddress; }
			set { mBillingAddress = value; }
		}
	}
}
