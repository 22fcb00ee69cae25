using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using UOWPatternLib;
using System.Linq.Expressions;
using System.Resources;
using EasyLinkBusiness.Models;
using System.Dynamic;

namespace EasyLinkBusiness.Models
{
    public class MenuEHAJobViewStatus : EntityBase
    {
        public MenuEHAJobViewStatus()
        {
            EHAJobViewStatus = new HashSet<EHAJobViewStatus>();
            EHAProductCancellationRule = new HashSet<EHAProductCancellationRule>();
        }

        public int ID
        {
            get
            { return _ID; }

            set
            { _ID = value; }
        }

        public string Description
        {
            get
            { return _Description; }

            set
            { _Description = value; }
        }

        public int? ListOrder
        {
            get
            { return _ListOrder; }

            set
            { _ListOrder = value; }
        }

        public bool Status
        {
            get
            { return _Status; }

            set
            { _Status = value; }
        }

        public bool? Viewable
        {
            get
            { return _Viewable; }

            set
            { _Viewable = value; }
        }

        public bool? WorkFlowStep
        {
            get
            { return _WorkFlowStep; }

            set
            { _WorkFlowStep = value; }
        }

        public virtual HashSet<EHAJobViewStatus> EHAJobViewStatus
        {
            get
            { return _EHAJobViewStatus; }

            set
            { _EHAJobViewStatus = value; }
        }

        public virtual HashSet<EHAProductCancellationRule> EHAProductCancellationRule
        {
            get
            { return _EHAProductCancellationRule; }

            set
            { _EHAProductCancellationRule = value; }
        }

        #region Private Properties 
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Description;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _ListOrder;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool? _Viewable;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool? _WorkFlowStep;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobViewStatus> _EHAJobViewStatus;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAProductCancellationRule> _EHAProductCancellationRule;

        #endregion
    }
}
