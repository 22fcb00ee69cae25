using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace EasyLinkBusiness.Models
{
    using UOWPatternLib;


    public class MenuEHAJobFeedbackStatus : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _HideUntilActive;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _MaxStatusDays;
    
        public int ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
    
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
    
        public bool Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
    
        public int ListOrder
        {
            get { return this._ListOrder; }
            set { this._ListOrder = value; }
        }
    
        public bool HideUntilActive
        {
            get { return this._HideUntilActive; }
            set { this._HideUntilActive = value; }
        }
    
        public Nullable<int> MaxStatusDays
        {
            get { return this._MaxStatusDays; }
            set { this._MaxStatusDays = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAJobFeedback> _EHAJobFeedback;
        public virtual HashSet<EHAJobFeedback> EHAJobFeedback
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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAJobFeedbackStatus> _EHAJobFeedbackStatus;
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

        public MenuEHAJobFeedbackStatus()
        {
            this.EHAJobFeedback = new HashSet<EHAJobFeedback>();
            this.EHAJobFeedbackStatus = new HashSet<EHAJobFeedbackStatus>();
        }
    }
}
