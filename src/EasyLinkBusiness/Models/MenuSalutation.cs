using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuSalutation : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Name;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _ListOrder;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<bool> _Status;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.Guid _rowguid;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<ClientContact> _ClientContact;


        public MenuSalutation()
        {
            this.ClientContact = new HashSet<ClientContact>();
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

        public Nullable<int> ListOrder
        {
        	get { return this._ListOrder; }
        	set { this._ListOrder = value; }
        }

        public Nullable<bool> Status
        {
        	get { return this._Status; }
        	set { this._Status = value; }
        }

        public System.Guid rowguid
        {
        	get { return this._rowguid; }
        	set { this._rowguid = value; }
        }

        public virtual HashSet<ClientContact> ClientContact
        {
        	get { return this._ClientContact; }
            set { this._ClientContact = value; }
        }

    }

}
