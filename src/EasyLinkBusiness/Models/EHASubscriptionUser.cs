using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHASubscriptionUser : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _SubscriptionID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuDALDEFENSubscription _MenuEHASubscription;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users1;
    
        public EHASubscriptionUser()
        {
        }
    
        public Int32 ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public Int32 UserID
        {
            get { return this._UserID; }
            set { this._UserID = value; }
        }
        public Int32 SubscriptionID
        {
            get { return this._SubscriptionID; }
            set { this._SubscriptionID = value; }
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
        public virtual MenuDALDEFENSubscription MenuDALDEFENSubscription
        {
            get { return this._MenuEHASubscription; }
            set { this._MenuEHASubscription = value; }
        }
        public virtual Users Users
        {
            get { return this._Users; }
            set { this._Users = value; }
        }
        public virtual Users Users1
        {
            get { return this._Users1; }
            set { this._Users1 = value; }
        }
    }
}
