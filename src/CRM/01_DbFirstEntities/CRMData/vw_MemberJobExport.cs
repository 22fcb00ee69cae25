using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

using UOWPatternLib;

using System.Diagnostics;

namespace EasyLinkBusiness.CRMData
{
	public partial class vw_MemberJobExport : EntityBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _Job_No;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _EasyBuildID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.DateTime> _JRCVD_DateTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _CallerName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _CallerEmail;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _CallerMobile;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _CallerPhone;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.Int32> _SuburbID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _SuburbName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _StateName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _PostCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _JobType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.Int32> _VendorID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _VendorName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.Int32> _TechnicianID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _TechnicianFirstName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _TechnicianLastName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Boolean _FurtherWorksRequired;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _Address;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.DateTime> _DP_DateTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.DateTime> _ER_DateTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.DateTime> _AR_DateTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.DateTime> _JC_DateTime;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _JC_Code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.Double> _JobAmount;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _StatusID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _StatusName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.Int32> _ClientCompanyID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _ClientCompanyName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _WorkTypeID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _WorkType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _JobSourceID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _JobSourceName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _SubscriptionID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _SubscriptionProductID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _ClientMemberNumber;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.DateTime> _MembershipRenewalDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _ClientSubscriptionProductID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _ProductName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.DateTime _JobLinkDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.Int32> _StateID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _TimezoneInfoID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Nullable<System.DateTime> _KPIStart_DateTime;
		public vw_MemberJobExport()
		{
		}

		
		public System.Int32 ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		public System.String Job_No
		{
			get { return _Job_No; }
			set { _Job_No = value; }
		}
		public System.String EasyBuildID
		{
			get { return _EasyBuildID; }
			set { _EasyBuildID = value; }
		}
		public System.Nullable<System.DateTime> JRCVD_DateTime
		{
			get { return _JRCVD_DateTime; }
			set { _JRCVD_DateTime = value; }
		}
		public System.String CallerName
		{
			get { return _CallerName; }
			set { _CallerName = value; }
		}
		public System.String CallerEmail
		{
			get { return _CallerEmail; }
			set { _CallerEmail = value; }
		}
		public System.String CallerMobile
		{
			get { return _CallerMobile; }
			set { _CallerMobile = value; }
		}
		public System.String CallerPhone
		{
			get { return _CallerPhone; }
			set { _CallerPhone = value; }
		}
		public System.Nullable<System.Int32> SuburbID
		{
			get { return _SuburbID; }
			set { _SuburbID = value; }
		}
		public System.String SuburbName
		{
			get { return _SuburbName; }
			set { _SuburbName = value; }
		}
		public System.String StateName
		{
			get { return _StateName; }
			set { _StateName = value; }
		}
		public System.String PostCode
		{
			get { return _PostCode; }
			set { _PostCode = value; }
		}
		public System.String JobType
		{
			get { return _JobType; }
			set { _JobType = value; }
		}
		public System.Nullable<System.Int32> VendorID
		{
			get { return _VendorID; }
			set { _VendorID = value; }
		}
		public System.String VendorName
		{
			get { return _VendorName; }
			set { _VendorName = value; }
		}
		public System.Nullable<System.Int32> TechnicianID
		{
			get { return _TechnicianID; }
			set { _TechnicianID = value; }
		}
		public System.String TechnicianFirstName
		{
			get { return _TechnicianFirstName; }
			set { _TechnicianFirstName = value; }
		}
		public System.String TechnicianLastName
		{
			get { return _TechnicianLastName; }
			set { _TechnicianLastName = value; }
		}
		public System.Boolean FurtherWorksRequired
		{
			get { return _FurtherWorksRequired; }
			set { _FurtherWorksRequired = value; }
		}
		public System.String Address
		{
			get { return _Address; }
			set { _Address = value; }
		}
		public System.Nullable<System.DateTime> DP_DateTime
		{
			get { return _DP_DateTime; }
			set { _DP_DateTime = value; }
		}
		public System.Nullable<System.DateTime> ER_DateTime
		{
			get { return _ER_DateTime; }
			set { _ER_DateTime = value; }
		}
		public System.Nullable<System.DateTime> AR_DateTime
		{
			get { return _AR_DateTime; }
			set { _AR_DateTime = value; }
		}
		public System.Nullable<System.DateTime> JC_DateTime
		{
			get { return _JC_DateTime; }
			set { _JC_DateTime = value; }
		}
		public System.String JC_Code
		{
			get { return _JC_Code; }
			set { _JC_Code = value; }
		}
		public System.Nullable<System.Double> JobAmount
		{
			get { return _JobAmount; }
			set { _JobAmount = value; }
		}
		public System.Int32 StatusID
		{
			get { return _StatusID; }
			set { _StatusID = value; }
		}
		public System.String StatusName
		{
			get { return _StatusName; }
			set { _StatusName = value; }
		}
		public System.Nullable<System.Int32> ClientCompanyID
		{
			get { return _ClientCompanyID; }
			set { _ClientCompanyID = value; }
		}
		public System.String ClientCompanyName
		{
			get { return _ClientCompanyName; }
			set { _ClientCompanyName = value; }
		}
		public System.Int32 WorkTypeID
		{
			get { return _WorkTypeID; }
			set { _WorkTypeID = value; }
		}
		public System.String WorkType
		{
			get { return _WorkType; }
			set { _WorkType = value; }
		}
		public System.Int32 JobSourceID
		{
			get { return _JobSourceID; }
			set { _JobSourceID = value; }
		}
		public System.String JobSourceName
		{
			get { return _JobSourceName; }
			set { _JobSourceName = value; }
		}
		public System.Int32 SubscriptionID
		{
			get { return _SubscriptionID; }
			set { _SubscriptionID = value; }
		}
		public System.Int32 SubscriptionProductID
		{
			get { return _SubscriptionProductID; }
			set { _SubscriptionProductID = value; }
		}
		public System.String ClientMemberNumber
		{
			get { return _ClientMemberNumber; }
			set { _ClientMemberNumber = value; }
		}
		public System.Nullable<System.DateTime> MembershipRenewalDate
		{
			get { return _MembershipRenewalDate; }
			set { _MembershipRenewalDate = value; }
		}
		public System.Int32 ClientSubscriptionProductID
		{
			get { return _ClientSubscriptionProductID; }
			set { _ClientSubscriptionProductID = value; }
		}
		public System.String ProductName
		{
			get { return _ProductName; }
			set { _ProductName = value; }
		}
		public System.DateTime JobLinkDate
		{
			get { return _JobLinkDate; }
			set { _JobLinkDate = value; }
		}
		public System.Nullable<System.Int32> StateID
		{
			get { return _StateID; }
			set { _StateID = value; }
		}
		public System.String TimezoneInfoID
		{
			get { return _TimezoneInfoID; }
			set { _TimezoneInfoID = value; }
		}
		public System.Nullable<System.DateTime> KPIStart_DateTime
		{
			get { return _KPIStart_DateTime; }
			set { _KPIStart_DateTime = value; }
		}
    }
}
