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
    public class MenuEHAJobFeedbackType : EntityBase
    {
        public MenuEHAJobFeedbackType()
        {
            EHAJobFeedback = new HashSet<EHAJobFeedback>();
        }

        public int ID
        {
            get
            { return _ID; }

            set
            { _ID = value; }
        }

        public string Name
        {
            get
            { return _Name; }

            set
            { _Name = value; }
        }

        public bool Status
        {
            get
            { return _Status; }

            set
            { _Status = value; }
        }

        public int ListOrder
        {
            get
            { return _ListOrder; }

            set
            { _ListOrder = value; }
        }

        public virtual HashSet<EHAJobFeedback> EHAJobFeedback
        {
            get
            { return _EHAJobFeedback; }

            set
            { _EHAJobFeedback = value; }
        }

        #region Private Properties 
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobFeedback> _EHAJobFeedback;

        #endregion
    }
}
