#pragma warning disable 1591

namespace EasyLinkBusiness.Models
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using UOWPatternLib;
    
    
    public class EHAJobFeedback : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Description;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Reference;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _TypeID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _SeverityID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _StatusID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Escalated;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _CategoryID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _VendorID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _TradesmanID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobFeedbackCategory _MenuEHAJobFeedbackCategory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobFeedbackSeverity _MenuEHAJobFeedbackSeverity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobFeedbackStatus _MenuEHAJobFeedbackStatus;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobFeedbackType _MenuEHAJobFeedbackType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAJobFeedbackStatus> _EHAJobFeedbackStatus;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobView _EHAJobView;
        
        public EHAJobFeedback()
        {
            this.EHAJobFeedbackStatus = new HashSet<EHAJobFeedbackStatus>();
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
    
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }
    
        public string Reference
        {
            get
            {
                return this._Reference;
            }
            set
            {
                this._Reference = value;
            }
        }
    
        public Nullable<int> TypeID
        {
            get
            {
                return this._TypeID;
            }
            set
            {
                this._TypeID = value;
            }
        }
    
        public Nullable<int> SeverityID
        {
            get
            {
                return this._SeverityID;
            }
            set
            {
                this._SeverityID = value;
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
    
        public bool Escalated
        {
            get
            {
                return this._Escalated;
            }
            set
            {
                this._Escalated = value;
            }
        }
    
        public Nullable<int> CategoryID
        {
            get
            {
                return this._CategoryID;
            }
            set
            {
                this._CategoryID = value;
            }
        }
    
        public Nullable<int> VendorID
        {
            get
            {
                return this._VendorID;
            }
            set
            {
                this._VendorID = value;
            }
        }
    
        public Nullable<int> TradesmanID
        {
            get
            {
                return this._TradesmanID;
            }
            set
            {
                this._TradesmanID = value;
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
    
        public virtual MenuEHAJobFeedbackCategory MenuEHAJobFeedbackCategory
        {
            get
            {
                return this._MenuEHAJobFeedbackCategory;
            }
            set
            {
                this._MenuEHAJobFeedbackCategory = value;
            }
        }
    
        public virtual MenuEHAJobFeedbackSeverity MenuEHAJobFeedbackSeverity
        {
            get
            {
                return this._MenuEHAJobFeedbackSeverity;
            }
            set
            {
                this._MenuEHAJobFeedbackSeverity = value;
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
    
        public virtual MenuEHAJobFeedbackType MenuEHAJobFeedbackType
        {
            get
            {
                return this._MenuEHAJobFeedbackType;
            }
            set
            {
                this._MenuEHAJobFeedbackType = value;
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
    
        public virtual Users Users1
        {
            get
            {
                return this._Users1;
            }
            set
            {
                this._Users1 = value;
            }
        }
    
        public virtual HashSet<EHAJobFeedbackStatus> EHAJobFeedbackStatus
        {
            get
            {
                return this._EHAJobFeedbackStatus;
            }
            set
            {
                this._EHAJobFeedbackStatus = value;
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
