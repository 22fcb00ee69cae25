using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuEHAWorkType : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Name;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _Status;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ListOrder;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAClientProduct> _MenuEHAClientProduct;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAProductCancellationRule> _EHAProductCancellationRule;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAJobView> _EHAJobView;


        public MenuEHAWorkType()
        {
            this.MenuEHAClientProduct = new HashSet<MenuEHAClientProduct>();
            this.EHAProductCancellationRule = new HashSet<EHAProductCancellationRule>();
            this.EHAJobView = new HashSet<EHAJobView>();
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

        public int ListOrder
        {
        	get { return this._ListOrder; }
        	set { this._ListOrder = value; }
        }

        public virtual HashSet<MenuEHAClientProduct> MenuEHAClientProduct
        {
        	get { return this._MenuEHAClientProduct; }
            set { this._MenuEHAClientProduct = value; }
        }

        public virtual HashSet<EHAProductCancellationRule> EHAProductCancellationRule
        {
        	get { return this._EHAProductCancellationRule; }
            set { this._EHAProductCancellationRule = value; }
        }

        public virtual HashSet<EHAJobView> EHAJobView
        {
        	get { return this._EHAJobView; }
            set { this._EHAJobView = value; }
        }

    }

}
