using System;
using UOWPatternLib;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace EasyLinkBusiness.CRMData
{
    public class MenuMemberBillingAddressType:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _TypeName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsBilling = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsCovered = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberAddress> _MemberAddress;
        #endregion

        #region Object Constructor

        public MenuMemberBillingAddressType()
        {
			this.MemberAddress = new HashSet<MemberAddress>();
		}

        #endregion
        #region Public Properties

        public  int ID
        {
            get { return this._ID; }   
            set { this._ID = value; }
        }

        public  string TypeName
        {
            get { return this._TypeName; }   
            set { this._TypeName = value; }
        }

        public  bool Status
        {
            get { return this._Status; }   
            set { this._Status = value; }
        }

        public  int ListOrder
        {
            get { return this._ListOrder; }   
            set { this._ListOrder = value; }
        }

        public bool IsBilling
        {
            get { return this._IsBilling; }
            set { this._IsBilling = value; }
        }

        public bool IsCovered
        {
            get { return this._IsCovered; }
            set { this._IsCovered = value; }
        }

        public virtual HashSet<MemberAddress> MemberAddress
		{
			get { return this._MemberAddress; }
			set { this._MemberAddress = value;}
		}
	#endregion
    }
}
