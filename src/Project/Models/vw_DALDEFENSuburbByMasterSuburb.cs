using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using System.Data.Entity;

namespace EasyLinkBusiness.Models
{
	public class vw_DALDEFENSuburbByMasterSuburb : EntityBase
	{
		#region Variables declaration go here
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _SuburbID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SuburbName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _StateID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _StateName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _PostCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _DALDEFENSuburbID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _CategoryID;
		#endregion
		
		#region Constructor goes here
		public vw_DALDEFENSuburbByMasterSuburb()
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
		public int? DALDEFENSuburbID
		{
			get
			{
				return _DALDEFENSuburbID;
			}
			set
			{
				_DALDEFENSuburbID = value;
			}
		}
		public int? CategoryID
		{
			get
			{
				return _CategoryID;
			}
			set
			{
				_CategoryID = value;
			}
		}
		#endregion
		
	} // End of class vw_DALDEFENSuburbByMasterSuburb
} // End of namespace
