using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuJobTypeGroup : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Code;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _ListOrder;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _Status;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _InsertedByID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private System.DateTime _InsertedDate;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<int> _CompanyID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _ExternalName;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Nullable<bool> _HideInFilter;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<ClientCompanyHourlyRate> _ClientCompanyHourlyRate;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Employees _Employees;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private Company _Company;


        public MenuJobTypeGroup()
        {
            this.ClientCompanyHourlyRate = new HashSet<ClientCompanyHourlyRate>();
        }
    
        public int ID
        {
        	get { return this._ID; }
        	set { this._ID = value; }
        }

        public string Code
        {
        	get { return this._Code; }
        	set { this._Code = value; }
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

        public Nullable<int> CompanyID
        {
        	get { return this._CompanyID; }
        	set { this._CompanyID = value; }
        }

        public string ExternalName
        {
        	get { return this._ExternalName; }
        	set { this._ExternalName = value; }
        }

        public Nullable<bool> HideInFilter
        {
        	get { return this._HideInFilter; }
        	set { this._HideInFilter = value; }
        }

        public virtual HashSet<ClientCompanyHourlyRate> ClientCompanyHourlyRate
        {
        	get { return this._ClientCompanyHourlyRate; }
            set { this._ClientCompanyHourlyRate = value; }
        }

        public virtual Employees Employees
        {
        	get { return this._Employees; }
            set { this._Employees = value; }
        }

        public virtual Company Company
        {
        	get { return this._Company; }
            set { this._Company = value; }
        }

    }

}
