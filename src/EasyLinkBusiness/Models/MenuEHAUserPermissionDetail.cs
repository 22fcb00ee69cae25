using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuEHAUserPermissionDetail : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Name;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _HeaderID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _Status;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAUserPermission> _EHAUserPermission;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHAUserPermissionHeader _MenuEHAUserPermissionHeader;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAKPI> _MenuEHAKPI;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuDALDEFENSubscription> _MenuEHASubscription;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAMenuItem> _MenuEHAMenuItem;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<EHAUserPermissionHistory> _EHAUserPermissionHistory;


        public MenuEHAUserPermissionDetail()
        {
            this.EHAUserPermission = new HashSet<EHAUserPermission>();
            this.MenuEHAKPI = new HashSet<MenuEHAKPI>();
            this.MenuDALDEFENSubscription = new HashSet<MenuDALDEFENSubscription>();
            this.MenuEHAMenuItem = new HashSet<MenuEHAMenuItem>();
            this.EHAUserPermissionHistory = new HashSet<EHAUserPermissionHistory>();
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

        public int HeaderID
        {
        	get { return this._HeaderID; }
        	set { this._HeaderID = value; }
        }

        public bool Status
        {
        	get { return this._Status; }
        	set { this._Status = value; }
        }

        public virtual HashSet<EHAUserPermission> EHAUserPermission
        {
        	get { return this._EHAUserPermission; }
            set { this._EHAUserPermission = value; }
        }

        public virtual MenuEHAUserPermissionHeader MenuEHAUserPermissionHeader
        {
        	get { return this._MenuEHAUserPermissionHeader; }
            set { this._MenuEHAUserPermissionHeader = value; }
        }

        public virtual HashSet<MenuEHAKPI> MenuEHAKPI
        {
        	get { return this._MenuEHAKPI; }
            set { this._MenuEHAKPI = value; }
        }

        public virtual HashSet<MenuDALDEFENSubscription> MenuDALDEFENSubscription
        {
        	get { return this._MenuEHASubscription; }
            set { this._MenuEHASubscription = value; }
        }

        public virtual HashSet<MenuEHAMenuItem> MenuEHAMenuItem
        {
        	get { return this._MenuEHAMenuItem; }
            set { this._MenuEHAMenuItem = value; }
        }

        public virtual HashSet<EHAUserPermissionHistory> EHAUserPermissionHistory
        {
        	get { return this._EHAUserPermissionHistory; }
            set { this._EHAUserPermissionHistory = value; }
        }

    }

}
