using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAScriptWorkflow : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _JobTypeID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobEvent; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _StartNodeID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Title; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientCompanyID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<bool> _RequiresJob; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _CancelJobOnCancelScript; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAScriptLauncher> _EHAScriptLauncher; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobType _MenuEHAJobType; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobEvent _MenuEHAJobEvent;

        public EHAScriptWorkflow() 
        { 
            this.EHAScriptLauncher = new HashSet<EHAScriptLauncher>(); 
        }

        #region Primitive Properties 

        public int ID 
        { 
            get { return _ID; } 
            set 
            {
                _ID = value; 
            } 
        } 
        public Nullable<int> JobTypeID 
        { 
            get { return _JobTypeID; } 
            set 
            {
                _JobTypeID = value; 
            } 
        } 
        public int JobEvent 
        { 
            get { return _JobEvent; } 
            set 
            {
                _JobEvent = value; 
            } 
        } 
        public int StartNodeID 
        { 
            get { return _StartNodeID; } 
            set 
            {
                _StartNodeID = value; 
            } 
        } 
        public string Title 
        { 
            get { return _Title; } 
            set 
            {
                _Title = value; 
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
        public Nullable<int> ClientCompanyID 
        { 
            get { return _ClientCompanyID; } 
            set 
            {
                _ClientCompanyID = value; 
            } 
        }
        public Nullable<bool> RequiresJob
        {
            get { return _RequiresJob; }
            set
            {
                _RequiresJob = value;
            }
        }
        public bool CancelJobOnCancelScript 
        { 
            get { return _CancelJobOnCancelScript; } 
            set 
            {
                _CancelJobOnCancelScript = value; 
            } 
        } 

        #endregion Primitive Properties 


        #region Navigation Properties

        public virtual HashSet<EHAScriptLauncher> EHAScriptLauncher 
        { 
            get { return _EHAScriptLauncher; } 
            set 
            {
                _EHAScriptLauncher = value; 
            } 
        } 
        public virtual MenuEHAJobType MenuEHAJobType 
        { 
            get { return _MenuEHAJobType; } 
            set 
            {
                _MenuEHAJobType = value; 
            } 
        } 
        public virtual MenuEHAJobEvent MenuEHAJobEvent 
        { 
            get { return _MenuEHAJobEvent; } 
            set { _MenuEHAJobEvent = value; }
        } 

        #endregion Navigation Properties 
    }
}
