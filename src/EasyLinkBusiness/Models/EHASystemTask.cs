using System;
using System.Collections.Generic;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHASystemTask : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Boolean _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _LastModified;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _LastModifiedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _EHAPumpID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _Parameters;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.Int32> _ParentID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _LookupKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _JobLevelTask;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHASystemTask> _EHASystemTask1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHASystemTask _EHASystemTask2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
    
        public EHASystemTask()
        {
            this.EHASystemTask1 = new HashSet<EHASystemTask>();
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
        public System.Boolean Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
        public System.DateTime LastModified
        {
            get { return this._LastModified; }
            set { this._LastModified = value; }
        }
        public System.Int32 LastModifiedByID
        {
            get { return this._LastModifiedByID; }
            set { this._LastModifiedByID = value; }
        }
        public System.Int32 EHAPumpID
        {
            get { return this._EHAPumpID; }
            set { this._EHAPumpID = value; }
        }
        public System.String Parameters
        {
            get { return this._Parameters; }
            set { this._Parameters = value; }
        }
        public Nullable<System.Int32> ParentID
        {
            get { return this._ParentID; }
            set { this._ParentID = value; }
        }
        public System.String LookupKey
        {
            get { return this._LookupKey; }
            set { this._LookupKey = value; }
        }
        public System.Int32 ListOrder
        {
            get { return this._ListOrder; }
            set { this._ListOrder = value; }
        }
        public bool JobLevelTask
        {
            get { return this._JobLevelTask; }
            set { this._JobLevelTask = value; }
        }
        public virtual HashSet<EHASystemTask> EHASystemTask1
        {
            get { return this._EHASystemTask1; }
            set { this._EHASystemTask1 = value; }
        }
        public virtual EHASystemTask EHASystemTask2
        {
            get { return this._EHASystemTask2; }
            set { this._EHASystemTask2 = value; }
        }
        public virtual Users Users
        {
            get { return this._Users; }
            set { this._Users = value; }
        }
    }
}
