using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using System.Data.Entity;

namespace EasyLinkBusiness.Models
{
	public class vw_DALDEFENMenuJobTypeGroup : EntityBase
	{
		#region Variables declaration go here
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _Code;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _ExternalName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _CompanyID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _InsertedByID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime _InsertedDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _ListOrder;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _Status;
		#endregion
		
		#region Constructor goes here
		public vw_DALDEFENMenuJobTypeGroup()
		{
		}
		#endregion
		
		#region Properties goes here
		public int ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}
		public string Code
		{
			get
			{
				return _Code;
			}
			set
			{
				_Code = value;
			}
		}
		public string ExternalName
		{
			get
			{
				return _ExternalName;
			}
			set
			{
				_ExternalName = value;
			}
		}
		public int? CompanyID
		{
			get
			{
				return _CompanyID;
			}
			set
			{
				_CompanyID = value;
			}
		}
		public int InsertedByID
		{
			get
			{
				return _InsertedByID;
			}
			set
			{
				_InsertedByID = value;
			}
		}
		public DateTime InsertedDate
		{
			get
			{
				return _InsertedDate;
			}
			set
			{
				_InsertedDate = value;
			}
		}
		public int? ListOrder
		{
			get
			{
				return _ListOrder;
			}
			set
			{
				_ListOrder = value;
			}
		}
		public bool Status
		{
			get
			{
				return _Status;
			}
			set
			{
				_Status = value;
			}
		}
		#endregion
		
	} // End of class vw_DALDEFENMenuJobTypeGroup
} // End of namespace
