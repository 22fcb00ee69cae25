using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAScriptLauncher : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _WorkflowID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ProblemDescription; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientProductID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAScriptWorkflow _EHAScriptWorkflow; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users; 
 
        public EHAScriptLauncher() 
        { } 
 
        public int ID 
        { 
            get { return _ID; } 
            set 
            {
                _ID = value; 
            } 
        } 
        public int ClientCompanyID 
        { 
            get { return _ClientCompanyID; } 
            set 
            {
                _ClientCompanyID = value; 
            } 
        } 
        public int WorkflowID 
        { 
            get { return _WorkflowID; } 
            set 
            {
                _WorkflowID = value; 
            } 
        } 
        public string ProblemDescription 
        { 
            get { return _ProblemDescription; } 
            set 
            {
                _ProblemDescription = value; 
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
        public Nullable<int> ClientProductID 
        { 
            get { return _ClientProductID; } 
            set 
            {
                _ClientProductID = value; 
            } 
        } 
        public virtual EHAScriptWorkflow EHAScriptWorkflow 
        { 
            get { return _EHAScriptWorkflow; } 
            set 
            {
                _EHAScriptWorkflow = value; 
            } 
        } 
        public virtual Users Users 
        { 
            get { return _Users; } 
            set { _Users = value; }
        } 
    }
}
