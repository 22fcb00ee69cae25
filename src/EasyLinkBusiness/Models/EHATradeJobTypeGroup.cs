using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHATradeJobTypeGroup : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _TradeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _JobTypeGroupID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHATrade _MenuEHATrade;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
    
        public EHATradeJobTypeGroup()
        {
        }
    
        public Int32 ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        public Int32 TradeID
        {
            get { return this._TradeID; }
            set { this._TradeID = value; }
        }
        public Int32 JobTypeGroupID
        {
            get { return this._JobTypeGroupID; }
            set { this._JobTypeGroupID = value; }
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
        public virtual MenuEHATrade MenuEHATrade
        {
            get { return this._MenuEHATrade; }
            set { this._MenuEHATrade = value; }
        }
        public virtual Users Users
        {
            get { return this._Users; }
            set { this._Users = value; }
        }
    }
}
