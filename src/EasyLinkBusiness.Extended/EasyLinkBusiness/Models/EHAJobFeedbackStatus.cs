#pragma warning disable 1591

namespace EasyLinkBusiness.Models
{
    using System;
    using System.Diagnostics;
    using UOWPatternLib;
    
    
    public class EHAJobFeedbackStatus : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _FeedbackID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _StatusID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobFeedback _EHAJobFeedback;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobFeedbackStatus _MenuEHAJobFeedbackStatus;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        
        public EHAJobFeedbackStatus()
        {
        }
    
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }
    
        public int FeedbackID
        {
            get
            {
                return this._FeedbackID;
            }
            set
            {
                this._FeedbackID = value;
            }
        }
    
        public int StatusID
        {
            get
            {
                return this._StatusID;
            }
            set
            {
                this._StatusID = value;
            }
        }
    
        public int InsertedByID
        {
            get
            {
                return this._InsertedByID;
            }
            set
            {
                this._InsertedByID = value;
            }
        }
    
        public System.DateTime InsertedDate
        {
            get
            {
                return this._InsertedDate;
            }
            set
            {
                this._InsertedDate = value;
            }
        }
    
        public virtual EHAJobFeedback EHAJobFeedback
        {
            get
            {
                return this._EHAJobFeedback;
            }
            set
            {
                this._EHAJobFeedback = value;
            }
        }
    
        public virtual MenuEHAJobFeedbackStatus MenuEHAJobFeedbackStatus
        {
            get
            {
                return this._MenuEHAJobFeedbackStatus;
            }
            set
            {
                this._MenuEHAJobFeedbackStatus = value;
            }
        }
    
        public virtual Users Users
        {
            get
            {
                return this._Users;
            }
            set
            {
                this._Users = value;
            }
        }
    }
}
#pragma warning restore 1591
