using System;
using System.Collections.Generic;
using System.Diagnostics;


namespace EasyLinkBusiness.Models
{
    using UOWPatternLib;


    public class MenuEHAJobEvent : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _CommunicationStatus;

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
    
        public Nullable<int> ListOrder
        {
            get { return this._ListOrder; }
            set { this._ListOrder = value; }
        }

        public bool Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
    
        public bool CommunicationStatus
        {
            get { return this._CommunicationStatus; }
            set { this._CommunicationStatus = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAScriptWorkflow> _EHAScriptWorkflow;
        public virtual HashSet<EHAScriptWorkflow> EHAScriptWorkflow
        {
            get
            {
                return this._EHAScriptWorkflow;
            }
            set
            {
                this._EHAScriptWorkflow = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MenuEHACommunicationTask> _MenuEHACommunicationTask;
        public virtual HashSet<MenuEHACommunicationTask> MenuEHACommunicationTask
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
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MenuEHAEvent> _MenuEHAEvent;
        public virtual HashSet<MenuEHAEvent> MenuEHAEvent
        {
            get
            {
                return this._MenuEHAEvent;
            }
            set
            {
                this._MenuEHAEvent = value;
            }
        }
    
        public MenuEHAJobEvent()
        {
            this.EHAScriptWorkflow = new HashSet<EHAScriptWorkflow>();
            this.MenuEHACommunicationTask = new HashSet<MenuEHACommunicationTask>();
            this.MenuEHAEvent = new HashSet<MenuEHAEvent>();
        }
    }
}
