using System.Collections.Generic;
using System.Diagnostics;


namespace EasyLinkBusiness.Models
{
    using UOWPatternLib;


    public class MenuEHAEvent : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _EventName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobEventID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _CommunicationTaskHandlerID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AllowMultipleConfigs;
    
        public int ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
    
        public string EventName
        {
            get { return this._EventName; }
            set { this._EventName = value; }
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

        public int JobEventID
        {
            get { return this._JobEventID; }
            set { this._JobEventID = value; }
        }
    
        public int CommunicationTaskHandlerID
        {
            get { return this._CommunicationTaskHandlerID; }
            set { this._CommunicationTaskHandlerID = value; }
        }
    
        public bool AllowMultipleConfigs
        {
            get { return this._AllowMultipleConfigs; }
            set { this._AllowMultipleConfigs = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAProductMessageConfig> _EHAProductMessageConfig;
        public virtual HashSet<EHAProductMessageConfig> EHAProductMessageConfig
        {
            get
            {
                return this._EHAProductMessageConfig;
            }
            set
            {
                this._EHAProductMessageConfig = value;
            }
        }
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHACommunicationTaskHandler _MenuEHACommunicationTaskHandler;
        public virtual MenuEHACommunicationTaskHandler MenuEHACommunicationTaskHandler
        {
            get
            {
                return this._MenuEHACommunicationTaskHandler;
            }
            set
            {
                this._MenuEHACommunicationTaskHandler = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobEvent _MenuEHAJobEvent;
        public virtual MenuEHAJobEvent MenuEHAJobEvent
        {
            get
            {
                return this._MenuEHAJobEvent;
            }
            set
            {
                this._MenuEHAJobEvent = value;
            }
        }

        public MenuEHAEvent()
        {
            this.EHAProductMessageConfig = new HashSet<EHAProductMessageConfig>();
        }
    }
}
