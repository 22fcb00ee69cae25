using System;
using System.Collections.Generic;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAToken : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _TokenID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _Token;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _LastAccessed;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _EHAApplicationID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAErrorLog> _EHAErrorLog;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHANetworkLog> _EHANetworkLog;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAInterestingThingsLog> _EHAInterestingThingsLog;
    
        public EHAToken()
        {
            this.EHAErrorLog = new HashSet<EHAErrorLog>();
            this.EHANetworkLog = new HashSet<EHANetworkLog>();
            this.EHAInterestingThingsLog = new HashSet<EHAInterestingThingsLog>();
        }
    
        public System.Int32 TokenID
        {
            get { return this._TokenID; }
            set { this._TokenID = value; }
        }
        public System.String Token
        {
            get { return this._Token; }
            set { this._Token = value; }
        }
        public System.Int32 UserID
        {
            get { return this._UserID; }
            set { this._UserID = value; }
        }
        public System.DateTime LastAccessed
        {
            get { return this._LastAccessed; }
            set { this._LastAccessed = value; }
        }
        public System.Int32 EHAApplicationID
        {
            get { return this._EHAApplicationID; }
            set { this._EHAApplicationID = value; }
        }
        public virtual HashSet<EHAErrorLog> EHAErrorLog
        {
            get { return this._EHAErrorLog; }
            set { this._EHAErrorLog = value; }
        }
        public virtual Users Users
        {
            get { return this._Users; }
            set { this._Users = value; }
        }
        public virtual HashSet<EHANetworkLog> EHANetworkLog
        {
            get { return this._EHANetworkLog; }
            set { this._EHANetworkLog = value; }
        }
        public virtual HashSet<EHAInterestingThingsLog> EHAInterestingThingsLog
        {
            get { return this._EHAInterestingThingsLog; }
            set { this._EHAInterestingThingsLog = value; }
        }
    }
}
