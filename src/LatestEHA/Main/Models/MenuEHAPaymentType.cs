using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAPaymentType : UOWPatternLib.EntityBase
    {
        #region ---Backing Store ---
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _UsesPaymentGateway;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _Hidden;


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobViewScheduled> _EHAJobViewScheduled;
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

        public bool UsesPaymentGateway
        {
                get { return _UsesPaymentGateway; }
                set
                {
                    _UsesPaymentGateway = value;
                }
        }

        public Nullable<bool> Hidden
        {
                get { return _Hidden; }
                set
                {
                    _Hidden = value;
                }
        }

        public virtual HashSet<EHAJobViewScheduled> EHAJobViewScheduled
        {
            get { return _EHAJobViewScheduled; }
            set { _EHAJobViewScheduled = value; }
        }
        #endregion

        #region ---Extension Properties & Methods---
        #region ---Custom Methods---
        public MenuEHAPaymentType()
        {
            this.EHAJobViewScheduled = new HashSet<EHAJobViewScheduled>();
        }
        #endregion
        #endregion
    }
}
