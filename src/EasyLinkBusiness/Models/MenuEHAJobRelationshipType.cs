using System;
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
    public class MenuEHAJobRelationshipType : EntityBase
    {
        public MenuEHAJobRelationshipType()
        {
            EHARelatedJobs = new HashSet<EHARelatedJobs>();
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

        public int ModifiedByID
        {
            get
            { return _ModifiedByID; }

            set
            { _ModifiedByID = value; }
        }

        public System.DateTime LastModified
        {
            get
            { return _LastModified; }

            set
            { _LastModified = value; }
        }

        public virtual HashSet<EHARelatedJobs> EHARelatedJobs
        {
            get
            { return _EHARelatedJobs; }

            set
            { _EHARelatedJobs = value; }
        }

        public virtual Users Users
        {
            get
            { return _Users; }

            set
            { _Users = value; }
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
        private int _ModifiedByID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime _LastModified;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<EHARelatedJobs> _EHARelatedJobs;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Users _Users;

        #endregion
    }
}
