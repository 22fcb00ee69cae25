using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHATimeslot : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 _StartTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 _EndTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
    
        public EHATimeslot()
        {
        }
    
        public Int32 ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public Int64 StartTime
        {
            get { return this._StartTime; }
            set { this._StartTime = value; }
        }
        public Int64 EndTime
        {
            get { return this._EndTime; }
            set { this._EndTime = value; }
        }
        public Boolean Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
        public Int32 InsertedByID
        {
            get { return this._InsertedByID; }
            set { this._InsertedByID = value; }
        }
        public DateTime InsertedDate
        {
            get { return this._InsertedDate; }
            set { this._InsertedDate = value; }
        }
        public virtual Users Users
        {
            get { return this._Users; }
            set { this._Users = value; }
        }
    }
}
