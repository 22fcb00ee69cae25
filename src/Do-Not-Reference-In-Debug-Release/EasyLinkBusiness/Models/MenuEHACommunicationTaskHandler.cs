using System.Collections.Generic;
using System.Diagnostics;


namespace EasyLinkBusiness.Models
{
    using UOWPatternLib;


    public class MenuEHACommunicationTaskHandler : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _HandlerDefinition;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _RequiresAClient;
    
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
    
        public string HandlerDefinition
        {
            get { return this._HandlerDefinition; }
            set { this._HandlerDefinition = value; }
        }
    
        public bool RequiresAClient
        {
            get { return this._RequiresAClient; }
            set { this._RequiresAClient = value; }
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
        private MenuEHACommunicationTaskDistributionType _MenuEHACommunicationTaskDistributionType;
        public virtual MenuEHACommunicationTaskDistributionType MenuEHACommunicationTaskDistributionType
        {
            get
            {
                return this._MenuEHACommunicationTaskDistributionType;
            }
            set
            {
                this._MenuEHACommunicationTaskDistributionType = value;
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

        public MenuEHACommunicationTaskHandler()
        {
            this.MenuEHACommunicationTask = new HashSet<MenuEHACommunicationTask>();
            this.MenuEHAEvent = new HashSet<MenuEHAEvent>();
        }
    }
}
