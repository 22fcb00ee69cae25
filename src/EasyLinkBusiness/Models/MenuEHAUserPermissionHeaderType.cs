using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq.Expressions;
using UOWPatternLib;
namespace EasyLinkBusiness.Models
{
    public class MenuEHAUserPermissionHeaderType : EntityBase 
    {
    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private int _ID;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private string _Name;

    	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    	private HashSet<MenuEHAUserPermissionHeader> _MenuEHAUserPermissionHeader;


        public MenuEHAUserPermissionHeaderType()
        {
            this.MenuEHAUserPermissionHeader = new HashSet<MenuEHAUserPermissionHeader>();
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

        public virtual HashSet<MenuEHAUserPermissionHeader> MenuEHAUserPermissionHeader
        {
        	get { return this._MenuEHAUserPermissionHeader; }
            set { this._MenuEHAUserPermissionHeader = value; }
        }

    }

}
