using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuEHATrade : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Name;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _Status;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _InsertedByID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.DateTime _InsertedDate;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHATradeJobTypeGroup> _EHATradeJobTypeGroup;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Users _Users;


        public MenuEHATrade()
        {
            this.EHATradeJobTypeGroup = new HashSet<EHATradeJobTypeGroup>();
        }
    
        public int ID
        {
        	get { return this._ID; }
        	set { this._ID = value; }
        }

        public string Name
        {
        	get { return this._Name; }
        	set { this._Name = value; }
        }

        public bool Status
        {
        	get { return this._Status; }
        	set { this._Status = value; }
        }

        public int InsertedByID
        {
        	get { return this._InsertedByID; }
        	set { this._InsertedByID = value; }
        }

        public System.DateTime InsertedDate
        {
        	get { return this._InsertedDate; }
        	set { this._InsertedDate = value; }
        }

        public virtual HashSet<EHATradeJobTypeGroup> EHATradeJobTypeGroup
        {
        	get { return this._EHATradeJobTypeGroup; }
            set { this._EHATradeJobTypeGroup = value; }
        }

        public virtual Users Users
        {
        	get { return this._Users; }
            set { this._Users = value; }
        }

    }

}
