using System.Collections.Generic;
using System.Diagnostics;


namespace EasyLinkBusiness.Models
{
    using UOWPatternLib;


    public class MenuEHAJobFeedbackCategory : EntityBase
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
        private bool _AttachToVendor;
    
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
    
        public bool AttachToVendor
        {
            get { return this._AttachToVendor; }
            set { this._AttachToVendor = value; }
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

        public MenuEHAJobFeedbackCategory()
        {
            this.EHAJobFeedback = new HashSet<EHAJobFeedback>();
        }
    }
}
