using System.Linq;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DTO.CRM
{
    /// <summary>
    /// OccupanceType and DefaultBillType were the only elements required, but updated to add the rest, 
    /// as they may have been used to differtiate those Addressed from others, and can now when adding Addressed to the memebr,
    /// be passed in being AddMemberAddress.
    /// </summary>
    public class UpdateMemberAddressDTO
    {
        private int mAddressID;
        private string mStreetNo;
        private string mStreetName;
        private int? mStreetTypeID;
        private int? mSuburbID;
        
        private string mAdditionalInfo;
        private string mMnemonic;

        private bool? mDefaultBillingType;

        private MemberBillingAddressType? mBillingAddressType;
        private MemberAddressOccupanceType? mOccupanceType;

        private bool mIsPoBox;
        private string mUnstructuredAddress;

        private string _StreetSuffix;
        private string _DPID;

        public UpdateMemberAddressDTO()
        {

        }

        #region Properties
        public int AddressID
        {
            get { return mAddressID; }
            set { mAddressID = value; }
        }

        public string StreetNumber
        {
            get { return mStreetNo; }
            set { mStreetNo = value; }
        }

        public string StreetName
        {
            get { return mStreetName; }
            set { mStreetName = value; }
        }

        public int? StreetTypeID
        {
            get { return mStreetTypeID; }
            set { mStreetTypeID = value; }
        }

        public int? SuburbID
        {
            get { return mSuburbID; }
            set { mSuburbID = value; }
        }

        public string AdditionalInfo
        {
            get { return mAdditionalInfo; }
            set { mAdditionalInfo = value; }
        }

        public string Mnemonic
        {
            get { return mMnemonic; }
            set { mMnemonic = value; }
        }

        public bool? DefaultBillingType
        {
            get { return mDefaultBillingType; }
            set { mDefaultBillingType = value; }
        }
        public MemberBillingAddressType? BillingAddressType
        {
            get { return mBillingAddressType; }
            set { mBillingAddressType = value; }
        }
        public MemberAddressOccupanceType? OccupanceType
        {
            get { return mOccupanceType; }
            set { mOccupanceType = value; }
        }

        public bool IsPOBox
        {
            get { return mIsPoBox; }
            set { mIsPoBox = value; }
        }

        public string UnstructuredAddress
        {
            get { return mUnstructuredAddress; }
            set { mUnstructuredAddress = value; }
        }

        public string StreetSuffix
        {
            get { return _StreetSuffix; }
            set { _StreetSuffix = value; }
        }

        public string DeliveryPointID
        {
            get { return _DPID; }
            set { _DPID = value; }
        }
        #endregion
        #region ConverterMethods
        protected internal AddMemberAddressDTO ConvertToAddMemberAddress()
        {
            AddMemberAddressDTO addAddr = new AddMemberAddressDTO();

            //if key elements are missing dont save this AddressDTO to the database 
            if (string.IsNullOrWhiteSpace(StreetName) || SuburbID == null || mStreetTypeID == null)
                return null;

            addAddr.AdditionalInfo = AdditionalInfo;
            addAddr.BillingAddressType = Enums.MemberBillingAddressType.MailingAddress;
            addAddr.DefaultBillingType = true;
            addAddr.OccupanceType = Enums.MemberAddressOccupanceType.Member;
            addAddr.StreetName = StreetName;
            addAddr.StreetNumber = StreetNumber;
            addAddr.StreetTypeID = StreetTypeID.Value;
            addAddr.SuburbID = SuburbID.Value;
            addAddr.StreetSuffix = StreetSuffix;
            addAddr.DeliveryPointID = DeliveryPointID;

            return addAddr;
        }
        #endregion
    }
} // EasyLinkBusiness.DTO.CRM
