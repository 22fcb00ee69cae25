using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using System.Data.Entity;

namespace EasyLinkBusiness.Models
{
	public class vw_DALDEFENUserTechnicianAllocation : EntityBase
	{
		#region Variables declaration go here
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _UserID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _FirstName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _LastName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _Mobile;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _VendorID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _Complaint;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool _Embargo;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _BusinessDayInstruction;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _NonBusinessDayInstruction;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _StartSuburbID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _StartSuburbName;
		#endregion
		
		#region Constructor goes here
		public vw_DALDEFENUserTechnicianAllocation()
		{
		}
		#endregion
		
		#region Properties goes here
		public int UserID
		{
			get
			{
				return _UserID;
			}
			set
			{
				_UserID = value;
			}
		}
		public string FirstName
		{
			get
			{
				return _FirstName;
			}
			set
			{
				_FirstName = value;
			}
		}
		public string LastName
		{
			get
			{
				return _LastName;
			}
			set
			{
				_LastName = value;
			}
		}
		public string Mobile
		{
			get
			{
				return _Mobile;
			}
			set
			{
				_Mobile = value;
			}
		}
		public int VendorID
		{
			get
			{
				return _VendorID;
			}
			set
			{
				_VendorID = value;
			}
		}
		public bool Complaint
		{
			get
			{
				return _Complaint;
			}
			set
			{
				_Complaint = value;
			}
		}
		public bool Embargo
		{
			get
			{
				return _Embargo;
			}
			set
			{
				_Embargo = value;
			}
		}
		public string BusinessDayInstruction
		{
			get
			{
				return _BusinessDayInstruction;
			}
			set
			{
				_BusinessDayInstruction = value;
			}
		}
		public string NonBusinessDayInstruction
		{
			get
			{
				return _NonBusinessDayInstruction;
			}
			set
			{
				_NonBusinessDayInstruction = value;
			}
		}
		public int? StartSuburbID
		{
			get
			{
				return _StartSuburbID;
			}
			set
			{
				_StartSuburbID = value;
			}
		}
		public string StartSuburbName
		{
			get
			{
				return _StartSuburbName;
			}
			set
			{
				_StartSuburbName = value;
			}
		}
		#endregion
		
	} // End of class vw_DALDEFENUserTechnicianAllocation
} // End of namespace
