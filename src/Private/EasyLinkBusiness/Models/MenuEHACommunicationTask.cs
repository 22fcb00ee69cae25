namespace EasyLinkBusiness.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MenuEHACommunicationTask : UOWPatternLib.EntityBase
    {
        private int _ID;
        private string _Name;
        private bool _Status;
        private int _ListOrder;
        private Nullable<int> _ClientCompanyID;
        private int _JobEventID;
        private bool _StartOptimistic;
        private int _MovePessimisticThreshold;
        private int _ExponentialBackoffThreshold;
        private int _MaximumRetries;
        private bool _ProcessInMessagePump;
        private int _HandlerID;
        private HashSet<EHAJobCommunicationQueue> _EHAJobCommunicationQueue;
		private MenuEHAJobEvent _MenuEHAJobEvent;
		private MenuEHACommunicationTaskHandler _MenuEHACommunicationTaskHandler;

        public MenuEHACommunicationTask()
        {
            this.EHAJobCommunicationQueue = new HashSet<EHAJobCommunicationQueue>();
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public int ListOrder
        {
            get { return _ListOrder; }
            set { _ListOrder = value; }
        }

        public Nullable<int> ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        public int JobEventID
        {
            get { return _JobEventID; }
            set { _JobEventID = value; }
        }

        public bool StartOptimistic
        {
            get { return _StartOptimistic; }
            set { _StartOptimistic = value; }
        }

        public int MovePessimisticThreshold
        {
            get { return _MovePessimisticThreshold; }
            set { _MovePessimisticThreshold = value; }
        }

        public int ExponentialBackoffThreshold
        {
            get { return _ExponentialBackoffThreshold; }
            set { _ExponentialBackoffThreshold = value; }
        }

        public int MaximumRetries
        {
            get { return _MaximumRetries; }
            set { _MaximumRetries = value; }
        }

        public bool ProcessInMessagePump
        {
            get { return _ProcessInMessagePump; }
            set { _ProcessInMessagePump = value; }
        }

        public int HandlerID
        {
            get { return _HandlerID; }
            set { _HandlerID = value; }
        }

        public virtual HashSet<EHAJobCommunicationQueue> EHAJobCommunicationQueue
        {
            get { return _EHAJobCommunicationQueue; }
            set { _EHAJobCommunicationQueue = value; }
        }

        public virtual MenuEHAJobEvent MenuEHAJobEvent
        {
            get { return _MenuEHAJobEvent; }
            set { _MenuEHAJobEvent = value; }
        }

        public virtual MenuEHACommunicationTaskHandler MenuEHACommunicationTaskHandler
        {
            get { return _MenuEHACommunicationTaskHandler; }
            set { _MenuEHACommunicationTaskHandler = value; }
        }
    }
}
