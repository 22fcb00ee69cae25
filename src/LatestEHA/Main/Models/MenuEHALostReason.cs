using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EasyLinkBusiness.Models
{
    public class MenuEHALostReason : UOWPatternLib.EntityBase
    {
        #region ---Backing Store --
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobViewScheduled> _EHAJobViewScheduled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Users _Users;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobView> _EHAJobView;
        #endregion

        #region ---Containing Property ---

        public int ID
        {
                get { return _ID; }
                set
                {
                    _ID = value;
                }
        }

        public string Name
        {
                get { return _Name; }
                set
                {
                    _Name = value;
                }
        }

        public bool Status
        {
                get { return _Status; }
                set
                {
                    _Status = value;
                }
        }

        public int ListOrder
        {
                get { return _ListOrder; }
                set
                {
                    _ListOrder = value;
                }
        }

        public int InsertedByID
        {
                get { return _InsertedByID; }
                set
                {
                    _InsertedByID = value;
                }
        }

        public System.DateTime InsertedDate
        {
                get { return _InsertedDate; }
                set
                {
                    _InsertedDate = value;
                }
        }

        public virtual HashSet<EHAJobViewScheduled> EHAJobViewScheduled
        {
            get { return _EHAJobViewScheduled; }
            set { _EHAJobViewScheduled = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual HashSet<EHAJobView> EHAJobView
        {
            get { return _EHAJobView; }
            set { _EHAJobView = value; }
        }
        #endregion

        #region ---Extension Properties & Methods---
        #region ---Custom Methods---
        public MenuEHALostReason()
        {
            this.EHAJobViewScheduled = new HashSet<EHAJobViewScheduled>();
            this.EHAJobView = new HashSet<EHAJobView>();
        }
        #endregion
        #endregion
    }
}
