using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using System.Data.Entity;

namespace EasyLinkBusiness.Models
{
	public class vw_EHASMSCredentials : EntityBase
	{
		#region Variables declaration go here
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _JobID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _EasyBuildJobID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _CompanyID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SMSUserName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SMSPassword;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _MMSUserName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _MMSPassword;
		#endregion
		
		#region Constructor goes here
		public vw_EHASMSCredentials()
		{
		}
		#endregion
		
		#region Properties goes here
		public int JobID
		{
			get
			{
				return _JobID;
			}
			set
			{
				_JobID = value;
			}
		}
		public int? EasyBuildJobID
		{
			get
			{
				return _EasyBuildJobID;
			}
			set
			{
				_EasyBuildJobID = value;
			}
		}
		public int CompanyID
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
		public string SMSUserName
		{
			get
			{
				return _SMSUserName;
			}
			set
			{
				_SMSUserName = value;
			}
		}
		public string SMSPassword
		{
			get
			{
				return _SMSPassword;
			}
			set
			{
				_SMSPassword = value;
			}
		}
		public string MMSUserName
		{
			get
			{
				return _MMSUserName;
			}
			set
			{
				_MMSUserName = value;
			}
		}
		public string MMSPassword
		{
			get
			{
				return _MMSPassword;
			}
			set
			{
				_MMSPassword = value;
			}
		}
		#endregion
		
	} // End of class vw_EHASMSCredentials
} // End of namespace
