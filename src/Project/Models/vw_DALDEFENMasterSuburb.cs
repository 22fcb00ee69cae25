using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using System.Data.Entity;

namespace EasyLinkBusiness.Models
{
	public class vw_DALDEFENMasterSuburb : EntityBase
	{
		#region Variables declaration go here
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _SuburbID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SuburbName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _StateName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _PostCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _StateID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _CountryID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CountryName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _UseCallingCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CallingCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CountryCode;
		#endregion
		
		#region Constructor goes here
		public vw_DALDEFENMasterSuburb()
		{
		}
		#endregion
		
		#region Properties goes here
		public int SuburbID
		{
			get
			{
				return _SuburbID;
			}
			set
			{
				_SuburbID = value;
			}
		}
		public string SuburbName
		{
			get
			{
				return _SuburbName;
			}
			set
			{
				_SuburbName = value;
			}
		}
		public string StateName
		{
			get
			{
				return _StateName;
			}
			set
			{
				_StateName = value;
			}
		}
		public string PostCode
		{
			get
			{
				return _PostCode;
			}
			set
			{
				_PostCode = value;
			}
		}
		public int StateID
		{
			get
			{
				return _StateID;
			}
			set
			{
				_StateID = value;
			}
		}
		public int CountryID
		{
			get
			{
				return _CountryID;
			}
			set
			{
				_CountryID = value;
			}
		}
		public string CountryName
		{
			get
			{
				return _CountryName;
			}
			set
			{
				_CountryName = value;
			}
		}
		public bool UseCallingCode
		{
			get
			{
				return _UseCallingCode;
			}
			set
			{
				_UseCallingCode = value;
			}
		}
		public string CallingCode
		{
			get
			{
				return _CallingCode;
			}
			set
			{
				_CallingCode = value;
			}
		}
		public string CountryCode
		{
			get
			{
				return _CountryCode;
			}
			set
			{
				_CountryCode = value;
			}
		}
		#endregion
		
	} // End of class vw_DALDEFENMasterSuburb
} // End of namespace
