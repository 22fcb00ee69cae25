using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using System.Data.Entity;

namespace EasyLinkBusiness.Models
{
	public class vw_DALDEFENJobSMSData : EntityBase
	{
		#region Variables declaration go here
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int _JOBID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _JOBNO;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _EASYBUILD_ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _PROJECT_ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DateTime? _JRCVD;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _ETA;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _TMZ;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CALLER_NAME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CALLER_PHONE;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CALLER_MOBILE;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SITECONTACT_NAME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SITECONTACT_MOBILE;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _SITECONTACT_PHONE;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _ADDRESS;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _JOB_TYPE;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CLIENT_NAME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _TECHNICIAN_FIRSTNAME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _TECHNICIAN_LASTNAME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _TECHNICIAN_ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _TECHNICIAN_MOBILE;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _COMPANY_ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string _CONTRACTOR_NAME;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _VENDOR_ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _CLIENTCOMPANY_ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? _JOBTYPE_ID;
		#endregion
		
		#region Constructor goes here
		public vw_DALDEFENJobSMSData()
		{
		}
		#endregion
		
		#region Properties goes here
		public int JOBID
		{
			get
			{
				return _JOBID;
			}
			set
			{
				_JOBID = value;
			}
		}
		public string JOBNO
		{
			get
			{
				return _JOBNO;
			}
			set
			{
				_JOBNO = value;
			}
		}
		public int? EASYBUILD_ID
		{
			get
			{
				return _EASYBUILD_ID;
			}
			set
			{
				_EASYBUILD_ID = value;
			}
		}
		public string PROJECT_ID
		{
			get
			{
				return _PROJECT_ID;
			}
			set
			{
				_PROJECT_ID = value;
			}
		}
		public DateTime? JRCVD
		{
			get
			{
				return _JRCVD;
			}
			set
			{
				_JRCVD = value;
			}
		}
		public int? ETA
		{
			get
			{
				return _ETA;
			}
			set
			{
				_ETA = value;
			}
		}
		public string TMZ
		{
			get
			{
				return _TMZ;
			}
			set
			{
				_TMZ = value;
			}
		}
		public string CALLER_NAME
		{
			get
			{
				return _CALLER_NAME;
			}
			set
			{
				_CALLER_NAME = value;
			}
		}
		public string CALLER_PHONE
		{
			get
			{
				return _CALLER_PHONE;
			}
			set
			{
				_CALLER_PHONE = value;
			}
		}
		public string CALLER_MOBILE
		{
			get
			{
				return _CALLER_MOBILE;
			}
			set
			{
				_CALLER_MOBILE = value;
			}
		}
		public string SITECONTACT_NAME
		{
			get
			{
				return _SITECONTACT_NAME;
			}
			set
			{
				_SITECONTACT_NAME = value;
			}
		}
		public string SITECONTACT_MOBILE
		{
			get
			{
				return _SITECONTACT_MOBILE;
			}
			set
			{
				_SITECONTACT_MOBILE = value;
			}
		}
		public string SITECONTACT_PHONE
		{
			get
			{
				return _SITECONTACT_PHONE;
			}
			set
			{
				_SITECONTACT_PHONE = value;
			}
		}
		public string ADDRESS
		{
			get
			{
				return _ADDRESS;
			}
			set
			{
				_ADDRESS = value;
			}
		}
		public string JOB_TYPE
		{
			get
			{
				return _JOB_TYPE;
			}
			set
			{
				_JOB_TYPE = value;
			}
		}
		public string CLIENT_NAME
		{
			get
			{
				return _CLIENT_NAME;
			}
			set
			{
				_CLIENT_NAME = value;
			}
		}
		public string TECHNICIAN_FIRSTNAME
		{
			get
			{
				return _TECHNICIAN_FIRSTNAME;
			}
			set
			{
				_TECHNICIAN_FIRSTNAME = value;
			}
		}
		public string TECHNICIAN_LASTNAME
		{
			get
			{
				return _TECHNICIAN_LASTNAME;
			}
			set
			{
				_TECHNICIAN_LASTNAME = value;
			}
		}
		public int? TECHNICIAN_ID
		{
			get
			{
				return _TECHNICIAN_ID;
			}
			set
			{
				_TECHNICIAN_ID = value;
			}
		}
		public string TECHNICIAN_MOBILE
		{
			get
			{
				return _TECHNICIAN_MOBILE;
			}
			set
			{
				_TECHNICIAN_MOBILE = value;
			}
		}
		public int? COMPANY_ID
		{
			get
			{
				return _COMPANY_ID;
			}
			set
			{
				_COMPANY_ID = value;
			}
		}
		public string CONTRACTOR_NAME
		{
			get
			{
				return _CONTRACTOR_NAME;
			}
			set
			{
				_CONTRACTOR_NAME = value;
			}
		}
		public int? VENDOR_ID
		{
			get
			{
				return _VENDOR_ID;
			}
			set
			{
				_VENDOR_ID = value;
			}
		}
		public int? CLIENTCOMPANY_ID
		{
			get
			{
				return _CLIENTCOMPANY_ID;
			}
			set
			{
				_CLIENTCOMPANY_ID = value;
			}
		}
		public int? JOBTYPE_ID
		{
			get
			{
				return _JOBTYPE_ID;
			}
			set
			{
				_JOBTYPE_ID = value;
			}
		}
		#endregion
		
	} // End of class vw_DALDEFENJobSMSData
} // End of namespace
