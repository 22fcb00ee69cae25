using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuFeeType : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Description;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _ListOrder;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _Status;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<ClientCompanyFee> _ClientCompanyFee;


        public MenuFeeType()
        {
            this.ClientCompanyFee = new HashSet<ClientCompanyFee>();
        }
    
        public int ID
        {
        	get { return this._ID; }
        	set { this._ID = value; }
        }

        public string Description
        {
        	get { return this._Description; }
        	set { this._Description = value; }
        }

        public Nullable<int> ListOrder
        {
        	get { return this._ListOrder; }
        	set { this._ListOrder = value; }
        }

        public bool Status
        {
        	get { return this._Status; }
        	set { this._Status = value; }
        }

        public virtual HashSet<ClientCompanyFee> ClientCompanyFee
        {
        	get { return this._ClientCompanyFee; }
            set { this._ClientCompanyFee = value; }
        }

    }

}
