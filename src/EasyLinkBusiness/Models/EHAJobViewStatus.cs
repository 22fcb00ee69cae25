namespace EasyLinkBusiness.Models
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    using UOWPatternLib;
    
    public class EHAJobViewStatus : EntityBase
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _JobID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _StatusID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _InsertedByID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.DateTime _InsertedDate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHAJobViewStatus _MenuEHAJobViewStatus;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private EHAJobView _EHAJobView;

        public EHAJobViewStatus()
        {
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public int JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }
    
        public int StatusID
        {
            get { return _StatusID; }
            set { _StatusID = value; }
        }
    
        public int InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }
    
        public System.DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
    
        public virtual MenuEHAJobViewStatus MenuEHAJobViewStatus
        {
            get { return _MenuEHAJobViewStatus; }
            set { _MenuEHAJobViewStatus = value; }
        }
    
        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }
    
        public virtual EHAJobView EHAJobView
        {
            get { return _EHAJobView; }
            set { _EHAJobView = value; }
        }
    }
}
