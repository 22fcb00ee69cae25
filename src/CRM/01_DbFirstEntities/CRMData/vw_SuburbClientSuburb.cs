using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

using UOWPatternLib;

using System.Diagnostics;

namespace EasyLinkBusiness.CRMData
{
	public partial class vw_SuburbClientSuburb : EntityBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _SuburbID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _SuburbName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _PostCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _StateID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _StateName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _ClientCompanyID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.DateTime _CoveredWEF;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Boolean _UseCallingCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _CountryCode;
		public vw_SuburbClientSuburb()
		{
		}

		
		public System.Int32 ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		public System.Int32 SuburbID
		{
			get { return _SuburbID; }
			set { _SuburbID = value; }
		}
		public System.String SuburbName
		{
			get { return _SuburbName; }
			set { _SuburbName = value; }
		}
		public System.String PostCode
		{
			get { return _PostCode; }
			set { _PostCode = value; }
		}
		public System.Int32 StateID
		{
			get { return _StateID; }
			set { _StateID = value; }
		}
		public System.String StateName
		{
			get { return _StateName; }
			set { _StateName = value; }
		}
		public System.Int32 ClientCompanyID
		{
			get { return _ClientCompanyID; }
			set { _ClientCompanyID = value; }
		}
		public System.DateTime CoveredWEF
		{
			get { return _CoveredWEF; }
			set { _CoveredWEF = value; }
		}
		public System.Boolean UseCallingCode
		{
			get { return _UseCallingCode; }
			set { _UseCallingCode = value; }
		}
		public System.String CountryCode
		{
			get { return _CountryCode; }
			set { _CountryCode = value; }
		}
    }
}
