#pragma warning disable 1591

namespace EasyLinkBusiness.Models
{
    using System;
    using System.Diagnostics;
    using UOWPatternLib;
    
    
    public class EHAJobCommunicationQueue : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _CommunicationTaskID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsCompleted;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Response;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _LastResponded;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ArgumentCache;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ResultID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _Retries;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHACommunicationTask _MenuEHACommunicationTask;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobView _EHAJobView;
        
        public EHAJobCommunicationQueue()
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
    
        public int JobID
        {
            get
            {
                return this._JobID;
            }
            set
            {
                this._JobID = value;
            }
        }
    
        public int CommunicationTaskID
        {
            get
            {
                return this._CommunicationTaskID;
            }
            set
            {
                this._CommunicationTaskID = value;
            }
        }
    
        public bool IsCompleted
        {
            get
            {
                return this._IsCompleted;
            }
            set
            {
                this._IsCompleted = value;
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
    
        public string Response
        {
            get
            {
                return this._Response;
            }
            set
            {
                this._Response = value;
            }
        }
    
        public Nullable<System.DateTime> LastResponded
        {
            get
            {
                return this._LastResponded;
            }
            set
            {
                this._LastResponded = value;
            }
        }
    
        public string ArgumentCache
        {
            get
            {
                return this._ArgumentCache;
            }
            set
            {
                this._ArgumentCache = value;
            }
        }
    
        public int ResultID
        {
            get
            {
                return this._ResultID;
            }
            set
            {
                this._ResultID = value;
            }
        }
    
        public int Retries
        {
            get
            {
                return this._Retries;
            }
            set
            {
                this._Retries = value;
            }
        }
    
        public virtual MenuEHACommunicationTask MenuEHACommunicationTask
        {
            get
            {
                return this._MenuEHACommunicationTask;
            }
            set
            {
                this._MenuEHACommunicationTask = value;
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
    
        public virtual EHAJobView EHAJobView
        {
            get
            {
                return this._EHAJobView;
            }
            set
            {
                this._EHAJobView = value;
            }
        }
    }
}
#pragma warning restore 1591
