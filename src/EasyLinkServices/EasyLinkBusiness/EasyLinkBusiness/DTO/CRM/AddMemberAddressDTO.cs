using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DTO.CRM
{
	public class AddMemberAddressDTO
	{

		private string mStreetNo;
		public string StreetNumber {
			get { return mStreetNo; }
			set { mStreetNo = value; }
		}

		private string mStreetName;
		public string StreetName {
			get { return mStreetName; }
			set { mStreetName = value; }
		}

		private int mStreetTypeID;
		public int StreetTypeID {
			get { return mStreetTypeID; }
			set { mStreetTypeID = value; }
		}

		private int mSuburbID;
		public int SuburbID {
			get { return mSuburbID; }
			set { mSuburbID = value; }
		}

		private string mAdditionalInfo;
		public string AdditionalInfo {
			get { return mAdditionalInfo; }
			set { mAdditionalInfo = value; }
		}

		private string mMnemonic;
		public string Mnemonic {
			get { return mMnemonic; }
			set { mMnemonic = value; }
		}

		private bool mDefaultBillingType;
		public bool DefaultBillingType {
			get { return mDefaultBillingType; }
			set { mDefaultBillingType = value; }
		}

		private MemberBillingAddressType mBillingAddressType;
		public MemberBillingAddressType BillingAddressType {
			get { return mBillingAddressType; }
			set { mBillingAddressType = value; }
		}

		private MemberAddressOccupanceType mOccupanceType;
		public MemberAddressOccupanceType OccupanceType {
			get { return mOccupanceType; }
			set { mOccupanceType = value; }
		}

		private bool mIsPOBox;
		public bool IsPOBox {
			get { return mIsPOBox; }
			set { mIsPOBox = value; }
		}

		private string mUnstructuredAddress;
		public string UnstructuredAddress
		{
			get { return this.mUnstructuredAddress; }
			set { this.mUnstructuredAddress = value; }
		}



		private string _StreetSuffix;

		/// <summary>
		/// Used to replace the StreetTypeID, as the reason we need it to be a string.
		/// </summary>
		public string StreetSuffix
		{
			get { return this._StreetSuffix; }
			set { this._StreetSuffix = value; }
		}
		private string _DPID;

		public string DeliveryPointID
		{
			get { return this._DPID; }
			set { this._DPID = value; }
		}


	}
}
