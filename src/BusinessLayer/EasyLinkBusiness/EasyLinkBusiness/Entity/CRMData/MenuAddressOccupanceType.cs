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
    public class MenuAddressOccupanceType:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Code;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _SupressSubscriberDetails = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _EmailCompletionToSubscriber = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberAddress> _MemberAddress;
        #endregion

        #region Object Constructor

        public MenuAddressOccupanceType()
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

        public  string Code
        {
            get { return this._Code; }   
            set { this._Code = value; }
        }

        public  string Name
        {
            get { return this._Name; }   
            set { this._Name = value; }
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

        public bool SupressSubscriberDetails
        {
            get { return _SupressSubscriberDetails; }
            set { _SupressSubscriberDetails = value; }
        }

        public bool EmailCompletionToSubscriber
        {
            get { return _EmailCompletionToSubscriber; }
            set { _EmailCompletionToSubscriber = value; }
        }

        public virtual HashSet<MemberAddress> MemberAddress
		{
			get { return this._MemberAddress; }
			set { this._MemberAddress = value;}
		}
	#endregion

    }
}
