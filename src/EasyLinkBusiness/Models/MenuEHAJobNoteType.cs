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
    public class MenuEHAJobNoteType : EntityBase
    {
        public MenuEHAJobNoteType()
        {
            EHAJobViewNote = new HashSet<EHAJobViewNote>();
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

        public bool System
        {
            get
            { return _System; }

            set
            { _System = value; }
        }

        public bool Internal
        {
            get
            { return _Internal; }

            set
            { _Internal = value; }
        }

        public int ListOrder
        {
            get
            { return _ListOrder; }

            set
            { _ListOrder = value; }
        }

        public int DisplayType
        {
            get
            { return _DisplayType; }

            set
            { _DisplayType = value; }
        }

        public virtual HashSet<EHAJobViewNote> EHAJobViewNote
        {
            get
            { return _EHAJobViewNote; }

            set
            { _EHAJobViewNote = value; }
        }

        #region Private Properties 
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;

        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Name;

        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;

        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _System;

        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Internal;

        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ListOrder;

        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _DisplayType;

        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHAJobViewNote> _EHAJobViewNote;

        #endregion
    }
}
