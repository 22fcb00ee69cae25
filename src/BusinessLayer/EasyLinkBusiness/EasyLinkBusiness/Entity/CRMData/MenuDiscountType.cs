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
    public class MenuDiscountType:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ShortName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<DiscountVoucherCode> _DiscountVoucherCode;
        #endregion

        #region Object Constructor

        public MenuDiscountType()
        {
			this.DiscountVoucherCode = new HashSet<DiscountVoucherCode>();
		}

        #endregion
        #region Public Properties

        public  int ID
        {
            get { return this._ID; }   
            set { this._ID = value; }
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

        public  string ShortName
        {
            get { return this._ShortName; }   
            set { this._ShortName = value; }
        }

        public virtual HashSet<DiscountVoucherCode> DiscountVoucherCode
		{
			get { return this._DiscountVoucherCode; }
			set { this._DiscountVoucherCode = value;}
		}
	#endregion
    }
}
