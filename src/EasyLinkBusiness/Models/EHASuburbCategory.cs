using System;
using System.Collections.Generic;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHASuburbCategory : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _CategoryTypeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _UpdatedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _UpdatedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuDALDEFENSuburbCategoryType _MenuEHASuburbCategoryType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHASuburb> _EHASuburb;
    
        public EHASuburbCategory()
        {
            this.EHASuburb = new HashSet<EHASuburb>();
        }
    
        public System.Int32 ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public System.String Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
        public System.Int32 CategoryTypeID
        {
            get { return this._CategoryTypeID; }
            set { this._CategoryTypeID = value; }
        }
        public System.Int32 UpdatedByID
        {
            get { return this._UpdatedByID; }
            set { this._UpdatedByID = value; }
        }
        public System.DateTime UpdatedDate
        {
            get { return this._UpdatedDate; }
            set { this._UpdatedDate = value; }
        }
        public virtual MenuDALDEFENSuburbCategoryType MenuDALDEFENSuburbCategoryType
        {
            get { return this._MenuEHASuburbCategoryType; }
            set { this._MenuEHASuburbCategoryType = value; }
        }
        public virtual Users Users
        {
            get { return this._Users; }
            set { this._Users = value; }
        }
        public virtual HashSet<EHASuburb> EHASuburb
        {
            get { return this._EHASuburb; }
            set { this._EHASuburb = value; }
        }
    }
}
