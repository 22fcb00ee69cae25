using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHASuburb : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _SuburbID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _CategoryID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _UpdatedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _UpdatedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHASuburbCategory _EHASuburbCategory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
    
        public EHASuburb()
        {
        }
    
        public System.Int32 ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public System.Int32 SuburbID
        {
            get { return this._SuburbID; }
            set { this._SuburbID = value; }
        }
        public System.Int32 CategoryID
        {
            get { return this._CategoryID; }
            set { this._CategoryID = value; }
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
        public virtual EHASuburbCategory EHASuburbCategory
        {
            get { return this._EHASuburbCategory; }
            set { this._EHASuburbCategory = value; }
        }
        public virtual Users Users
        {
            get { return this._Users; }
            set { this._Users = value; }
        }
    }
}
