using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuEHAUserPermissionHeader : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Name;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private bool _Status;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _TypeID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAUserPermissionDetail> _MenuEHAUserPermissionDetail;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private MenuEHAUserPermissionHeaderType _MenuEHAUserPermissionHeaderType;


        public MenuEHAUserPermissionHeader()
        {
            this.MenuEHAUserPermissionDetail = new HashSet<MenuEHAUserPermissionDetail>();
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

        public int TypeID
        {
        	get { return this._TypeID; }
        	set { this._TypeID = value; }
        }

        public virtual HashSet<MenuEHAUserPermissionDetail> MenuEHAUserPermissionDetail
        {
        	get { return this._MenuEHAUserPermissionDetail; }
            set { this._MenuEHAUserPermissionDetail = value; }
        }

        public virtual MenuEHAUserPermissionHeaderType MenuEHAUserPermissionHeaderType
        {
        	get { return this._MenuEHAUserPermissionHeaderType; }
            set { this._MenuEHAUserPermissionHeaderType = value; }
        }

    }

}
