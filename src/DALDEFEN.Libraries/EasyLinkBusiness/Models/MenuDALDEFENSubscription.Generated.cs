using System.Collections.Generic;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class MenuDALDEFENSubscription : EntityBase
    {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Description; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _UserPermissionID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _EmailSubject; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<DALDEFENSubscriptionUser> _DALDEFENSubscriptionUser; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuDALDEFENUserPermissionDetail _MenuDALDEFENUserPermissionDetail; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<DALDEFENUserPermissionHistory> _DALDEFENUserPermissionHistory; 
 
 
        public MenuDALDEFENSubscription()
        {
			this.DALDEFENSubscriptionUser = new HashSet<DALDEFENSubscriptionUser>();
			this.DALDEFENUserPermissionHistory = new HashSet<DALDEFENUserPermissionHistory>();
        }
		
        public int ID
        {
            get { return _ID;  }
            set { _ID = value; }
        }				
        public string Name
        {
            get { return _Name;  }
            set { _Name = value; }
        }				
        public string Description
        {
            get { return _Description;  }
            set { _Description = value; }
        }				
        public bool Status
        {
            get { return _Status;  }
            set { _Status = value; }
        }				
        public int ListOrder
        {
            get { return _ListOrder;  }
            set { _ListOrder = value; }
        }				
        public int? UserPermissionID
        {
            get { return _UserPermissionID;  }
            set { _UserPermissionID = value; }
        }				
        public string EmailSubject
        {
            get { return _EmailSubject;  }
            set { _EmailSubject = value; }
        }				
 
		public virtual HashSet<DALDEFENSubscriptionUser> DALDEFENSubscriptionUser
		{
			get { return _DALDEFENSubscriptionUser; }
			set { _DALDEFENSubscriptionUser = value;	}
		}
		public virtual MenuDALDEFENUserPermissionDetail MenuDALDEFENUserPermissionDetail
		{
			get { return _MenuDALDEFENUserPermissionDetail; }
			set { _MenuDALDEFENUserPermissionDetail = value;	}
		}
		public virtual HashSet<DALDEFENUserPermissionHistory> DALDEFENUserPermissionHistory
		{
			get { return _DALDEFENUserPermissionHistory; }
			set { _DALDEFENUserPermissionHistory = value;	}
		}

	}

}
