using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHASystemHealth : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _StatusID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _CheckedTimestamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _Description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Int32 _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.String _OutageDesc;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuDALDEFENSystemHealthStatus _MenuEHASystemHealthStatus;
    
        public EHASystemHealth()
        {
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
        public System.Int32 StatusID
        {
            get { return this._StatusID; }
            set { this._StatusID = value; }
        }
        public System.DateTime CheckedTimestamp
        {
            get { return this._CheckedTimestamp; }
            set { this._CheckedTimestamp = value; }
        }
        public System.String Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
        public System.Int32 ListOrder
        {
            get { return this._ListOrder; }
            set { this._ListOrder = value; }
        }
        public System.String OutageDesc
        {
            get { return this._OutageDesc; }
            set { this._OutageDesc = value; }
        }
        public virtual MenuDALDEFENSystemHealthStatus MenuDALDEFENSystemHealthStatus
        {
            get { return this._MenuEHASystemHealthStatus; }
            set { this._MenuEHASystemHealthStatus = value; }
        }
    }
}
