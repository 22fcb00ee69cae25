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
    public class MenuClientMembershipStatus:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ClientStatus;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AllowRenewal = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberRenewal> _MemberRenewal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberProduct> _MemberProduct;
        #endregion

        #region Object Constructor

        public MenuClientMembershipStatus()
        {
			this.MemberRenewal = new HashSet<MemberRenewal>();
			this.MemberProduct = new HashSet<MemberProduct>();
		}

        #endregion
        #region Public Properties

        public  int ID
        {
            get { return this._ID; }   
            set { this._ID = value; }
        }

        public  int ClientCompanyID
        {
            get { return this._ClientCompanyID; }   
            set { this._ClientCompanyID = value; }
        }

        public  string ClientStatus
        {
            get { return this._ClientStatus; }   
            set { this._ClientStatus = value; }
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

        public bool AllowRenewal
        {
            get { return this._AllowRenewal; }
            set { this._AllowRenewal = value; }
        }

        public virtual HashSet<MemberRenewal> MemberRenewal
		{
			get { return this._MemberRenewal; }
			set { this._MemberRenewal = value;}
		}
		public virtual HashSet<MemberProduct> MemberProduct
		{
			get { return this._MemberProduct; }
			set { this._MemberProduct = value;}
		}
	#endregion
    }
}
