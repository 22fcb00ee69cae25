namespace EasyLinkBusiness.Models
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    using UOWPatternLib;
    
    public class EHAJobViewSignature : EntityBase
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _JobViewID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _SignatureTypeID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private byte[] _Signature;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _InsertedByID;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<System.DateTime> _InsertedDate;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users;
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private EHAJobView _EHAJobView;

        public EHAJobViewSignature()
        {
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public Nullable<int> JobViewID
        {
            get { return _JobViewID; }
            set { _JobViewID = value; }
        }
    
        public Nullable<int> SignatureTypeID
        {
            get { return _SignatureTypeID; }
            set { _SignatureTypeID = value; }
        }
    
        public byte[] Signature
        {
            get { return _Signature; }
            set { _Signature = value; }
        }
    
        public Nullable<int> InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }
    
        public Nullable<System.DateTime> InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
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
