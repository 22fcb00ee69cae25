using System;
using System.Text;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberExportDTO
    {
        private string mTitle;
        private string mFirstName;
        private string mLastName;
        private string mStatus;
        private string mMemberID;
        private string mMemberProductID;
        private string mProductName;
        private string mJoinDate;
        private string mRenewalDate;
        private string mTempNo;
        private string mClientNo;
        private string mDOB;
        private string mGender;
        private string mSignup;
        private string mJOI;
        private string mEmail;
        private string mPhone;
        private string mMobile;
        private string mStreetNo;
        private string mStreetName;
        private string mStreetType;
        private string _StreetSuffix;
        private string mSuburb;
        private string mState;
        private string mPostcode;
        private string _DPID;
        private string mZone;
        private string mPayment;
        private string mSubscriptionVoucher;
        private string mSubscriptionDiscount;
        private string mReferral;
        private string mClientReferralCode;
        private string mSource;
        private string mConsultant;
        private string mClientStatus;
        private string mYearsSubscribed;
        private string mRenewalPayments;
        private string mLastRenewalPaidDate;
        private string mLastRenewalDays;
        private string mLastRenewalVoucher;
        private string mLastRenewalDiscount;
        private string mLastRenewalSource;
        private string mLastRenewalConsultant;
        private string mSubscriptionCallouts;
        private string mLifetimeCallouts;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _MembershipLevel;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ProductManager;

        public MemberExportDTO()
        {
        }

        #region " Properties "

        [Column("Title", 10)]
        public string Title
        {
            get
            {
                return mTitle;
            }
            set
            {
                mTitle = value;
            }
        }
        [Column("First Name", 15)]
        public string FirstName
        {
            get
            {
                return mFirstName;
            }
            set
            {
                mFirstName = value;
            }
        }
        [Column("Last Name", 20)]
        public string LastName
        {
            get
            {
                return mLastName;
            }
            set
            {
                mLastName = value;
            }
        }
        [Column("Status", 10)]
        public string Status
        {
            get
            {
                return mStatus;
            }
            set
            {
                mStatus = value;
            }
        }
        [Column("Subscription ID", 15)]
        public string SubscriptionID
        {
            get
            {
                return mMemberID;
            }
            set
            {
                mMemberID = value;
            }
        }
        [Column("Subscription Product ID", 22)]
        public string SubscriptionProductID
        {
            get
            {
                return mMemberProductID;
            }
            set
            {
                mMemberProductID = value;
            }
        }
        [Column("Product Name", 15)]
        public string ProductName
        {
            get
            {
                return mProductName;
            }
            set
            {
                mProductName = value;
            }
        }
        [Column("Join Date", 15)]
        public string JoinDate
        {
            get
            {
                return mJoinDate;
            }
            set
            {
                mJoinDate = value;
            }
        }
        [Column("Renewal Date", 15)]
        public string RenewalDate
        {
            get
            {
                return mRenewalDate;
            }
            set
            {
                mRenewalDate = value;
            }
        }
        [Column("Temporary Member No", 20)]
        public string TemporaryMemberNo
        {
            get
            {
                return mTempNo;
            }
            set
            {
                mTempNo = value;
            }
        }
        [Column("Client Member No", 20)]
        public string ClientMemberNo
        {
            get
            {
                return mClientNo;
            }
            set
            {
                mClientNo = value;
            }
        }
        [Column("Date of Birth", 15)]
        public string DateOfBirth
        {
            get
            {
                return mDOB;
            }
            set
            {
                mDOB = value;
            }
        }
        [Column("Gender", 15)]
        public string Gender
        {
            get
            {
                return mGender;
            }
            set
            {
                mGender = value;
            }
        }
        [Column("New Member Signup", 20)]
        public string NewMemberSignup
        {
            get
            {
                return mSignup;
            }
            set
            {
                mSignup = value;
            }
        }
        [Column("Joined at Incident", 20)]
        public string JoinedAtIncident
        {
            get
            {
                return mJOI;
            }
            set
            {
                mJOI = value;
            }
        }
        [Column("Email", 35)]
        public string Email
        {
            get
            {
                return mEmail;
            }
            set
            {
                mEmail = value;
            }
        }
        [Column("Phone", 15)]
        public string Phone
        {
            get
            {
                return mPhone;
            }
            set
            {
                mPhone = value;
            }
        }
        [Column("Mobile", 15)]
        public string Mobile
        {
            get
            {
                return mMobile;
            }
            set
            {
                mMobile = value;
            }
        }
        [Column("Street No", 20)]
        public string StreetNo
        {
            get
            {
                return mStreetNo;
            }
            set
            {
                mStreetNo = value;
            }
        }
        [Column("Street Name", 30)]
        public string StreetName
        {
            get
            {
                return mStreetName;
            }
            set
            {
                mStreetName = value;
            }
        }
        [Column("Street Type", 12)]
        public string StreetType
        {
            get
            {
                return mStreetType;
            }
            set
            {
                mStreetType = value;
            }
        }
        [Column("Suffix", 12)]
        public string StreetSuffix
        {
            get
            {
                return _StreetSuffix;
            }
            set
            {
                _StreetSuffix = value;
            }
        }
        [Column("Suburb", 25)]
        public string Suburb
        {
            get
            {
                return mSuburb;
            }
            set
            {
                mSuburb = value;
            }
        }
        [Column("State", 10)]
        public string State
        {
            get
            {
                return mState;
            }
            set
            {
                mState = value;
            }
        }
        [Column("Postcode", 10)]
        public string PostCode
        {
            get
            {
                return mPostcode;
            }
            set
            {
                mPostcode = value;
            }
        }

        [Column("Delivery Point ID", 17)]
        public string DeliveryPointID
        {
            get
            {
                return _DPID;
            }
            set
            {
                _DPID = value;
            }
        }
        [Column("Zone", 30)]
        public string Zone
        {
            get
            {
                return mZone;
            }
            set
            {
                mZone = value;
            }
        }
        [Column("Subscription Payment", 20)]
        public string Payment
        {
            get
            {
                return mPayment;
            }
            set
            {
                mPayment = value;
            }
        }
        [Column("Subscription Voucher", 20)]
        public string SubscriptionVoucher
        {
            get
            {
                return mSubscriptionVoucher;
            }
            set
            {
                mSubscriptionVoucher = value;
            }
        }
        [Column("Subscription Discount", 20)]
        public string SubscriptionDiscount
        {
            get
            {
                return mSubscriptionDiscount;
            }
            set
            {
                mSubscriptionDiscount = value;
            }
        }
        [Column("Referral Source", 20)]
        public string ReferralSource
        {
            get
            {
                return mReferral;
            }
            set
            {
                mReferral = value;
            }
        }
        [Column("Referral Code", 15)]
        public string ClientReferralCode
        {
            get
            {
                return mClientReferralCode;
            }
            set
            {
                mClientReferralCode = value;
            }
        }
        [Column("Signup Source", 35)]
        public string SignupSource
        {
            get
            {
                return mSource;
            }
            set
            {
                mSource = value;
            }
        }
        [Column("Subscription Consultant", 25)]
        public string Consultant
        {
            get
            {
                return mConsultant;
            }
            set
            {
                mConsultant = value;
            }
        }
        [Column("Client Status", 15)]
        public string ClientStatus
        {
            get
            {
                return mClientStatus;
            }
            set
            {
                mClientStatus = value;
            }
        }
        [Column("Years Subscribed", 20)]
        public string YearsSubscribed
        {
            get
            {
                return mYearsSubscribed;
            }
            set
            {
                mYearsSubscribed = value;
            }
        }
        [Column("Renewal Payments", 20)]
        public string RenewalPayments
        {
            get
            {
                return mRenewalPayments;
            }
            set
            {
                mRenewalPayments = value;
            }
        }
        [Column("Renewal Paid", 15)]
        public string LastRenewalPaidDate
        {
            get
            {
                return mLastRenewalPaidDate;
            }
            set
            {
                mLastRenewalPaidDate = value;
            }
        }
        [Column("Renewal Days", 15)]
        public string LastRenewalDays
        {
            get
            {
                return mLastRenewalDays;
            }
            set
            {
                mLastRenewalDays = value;
            }
        }
        [Column("Last Renewal Voucher", 15)]
        public string LastRenewalVoucher
        {
            get
            {
                return mLastRenewalVoucher;
            }
            set
            {
                mLastRenewalVoucher = value;
            }
        }
        [Column("Last Renewal Voucher Discount", 15)]
        public string LastRenewalDiscount
        {
            get
            {
                return mLastRenewalDiscount;
            }
            set
            {
                mLastRenewalDiscount = value;
            }
        }
        [Column("Last Renewal Source", 35)]
        public string LastRenewalSource
        {
            get
            {
                return mLastRenewalSource;
            }
            set
            {
                mLastRenewalSource = value;
            }
        }
        [Column("Last Renewal Consultant", 25)]
        public string LastRenewalConsultant
        {
            get
            {
                return mLastRenewalConsultant;
            }
            set
            {
                mLastRenewalConsultant = value;
            }
        }
        [Column("Current Subscription Callouts", 30)]
        public string SubscriptionCallouts
        {
            get
            {
                return mSubscriptionCallouts;
            }
            set
            {
                mSubscriptionCallouts = value;
            }
        }
        [Column("Total Callouts", 15)]
        public string LifetimeCallouts
        {
            get
            {
                return mLifetimeCallouts;
            }
            set
            {
                mLifetimeCallouts = value;
            }
        }
        [Column("Loyalty Level", 20)]
        public string MembershipLevel
        {
            get
            {
                return _MembershipLevel;
            }
            set
            {
                _MembershipLevel = value;
            }
        }
        [Column("Product Manager", 25)]
        public string ProductManager
        {
            get
            {
                return _ProductManager;
            }
            set
            {
                _ProductManager = value;
            }
        }

        #endregion

        protected internal string ToCSV()
        {
            StringBuilder sb = new StringBuilder();

            foreach (System.Reflection.PropertyInfo pi in this.GetType().GetProperties())
            {
                sb.Append(Utilities.StringHelper.ToCSVField(pi.GetValue(this)));
                sb.Append(",");
            }
            sb.Length -= 1;

            return sb.ToString();
        }
    }
}
