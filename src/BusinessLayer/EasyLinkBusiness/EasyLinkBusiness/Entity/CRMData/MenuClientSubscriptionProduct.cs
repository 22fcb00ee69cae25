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
    public class MenuClientSubscriptionProduct:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientProductID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _EmailCompletionToPropertyManager;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MaximumAllowedProperties;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _ProductSpecificJoinEmbargo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberProduct> _MemberProduct;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberAddress> _MemberAddress;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<JobTypeGroupClientProduct> _JobTypeGroupClientProduct;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<ProductManager> _ProductManager;
        #endregion

        #region Object Constructor

        public MenuClientSubscriptionProduct()
        {
			this.MemberProduct = new HashSet<MemberProduct>();
			this.MemberAddress = new HashSet<MemberAddress>();
			this.JobTypeGroupClientProduct = new HashSet<JobTypeGroupClientProduct>();
			this.ProductManager = new HashSet<ProductManager>();
		}

        #endregion
        #region Public Properties

        public  int ID
        {
            get { return this._ID; }   
            set { this._ID = value; }
        }

        public  int ClientProductID
        {
            get { return this._ClientProductID; }   
            set { this._ClientProductID = value; }
        }

        public  int ClientCompanyID
        {
            get { return this._ClientCompanyID; }   
            set { this._ClientCompanyID = value; }
        }

        public  string Name
        {
            get { return this._Name; }   
            set { this._Name = value; }
        }

        public  string Description
        {
            get { return this._Description; }   
            set { this._Description = value; }
        }

        public  int ListOrder
        {
            get { return this._ListOrder; }   
            set { this._ListOrder = value; }
        }

        public  bool Status
        {
            get { return this._Status; }   
            set { this._Status = value; }
        }

        public  bool EmailCompletionToPropertyManager
        {
            get { return this._EmailCompletionToPropertyManager; }   
            set { this._EmailCompletionToPropertyManager = value; }
        }

        public  int MaximumAllowedProperties
        {
            get { return this._MaximumAllowedProperties; }   
            set { this._MaximumAllowedProperties = value; }
        }

        public  int InsertedByID
        {
            get { return this._InsertedByID; }   
            set { this._InsertedByID = value; }
        }

        public  DateTime InsertedDate
        {
            get { return this._InsertedDate; }   
            set { this._InsertedDate = value; }
        }

        public  int? ProductSpecificJoinEmbargo
        {
            get { return this._ProductSpecificJoinEmbargo; }   
            set { this._ProductSpecificJoinEmbargo = value; }
        }

        public virtual HashSet<MemberProduct> MemberProduct
		{
			get { return this._MemberProduct; }
			set { this._MemberProduct = value;}
		}
		public virtual HashSet<MemberAddress> MemberAddress
		{
			get { return this._MemberAddress; }
			set { this._MemberAddress = value;}
		}
		public virtual HashSet<JobTypeGroupClientProduct> JobTypeGroupClientProduct
		{
			get { return this._JobTypeGroupClientProduct; }
			set { this._JobTypeGroupClientProduct = value;}
		}
		public virtual HashSet<ProductManager> ProductManager
		{
			get { return this._ProductManager; }
			set { this._ProductManager = value;}
		}
	#endregion
    }
}
