using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

using UOWPatternLib;

using System.Diagnostics;

namespace EasyLinkBusiness.CRMData
{
	public partial class ApplicationSetting : EntityBase
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.Int32 _ID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _Mnemonic;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _Description;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _Setting;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private System.String _SettingPayload;
		public ApplicationSetting()
		{
		}

		
		public System.Int32 ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		public System.String Mnemonic
		{
			get { return _Mnemonic; }
			set { _Mnemonic = value; }
		}
		public System.String Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		public System.String Setting
		{
			get { return _Setting; }
			set { _Setting = value; }
		}
		public System.String SettingPayload
		{
			get { return _SettingPayload; }
			set { _SettingPayload = value; }
		}
    }
}
