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
        private HashSet<EHASubscriptionUser> _DALDEFENSubscriptionUser; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAUserPermissionDetail _MenuDALDEFENUserPermissionDetail; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAUserPermissionHistory> _DALDEFENUserPermissionHistory; 
 
 
        public MenuDALDEFENSubscription()
        {
			this.EHASubscriptionUser = new HashSet<EHASubscriptionUser>();
			this.EHAUserPermissionHistory = new HashSet<EHAUserPermissionHistory>();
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
 
		public virtual HashSet<EHASubscriptionUser> EHASubscriptionUser
		{
			get { return _DALDEFENSubscriptionUser; }
			set { _DALDEFENSubscriptionUser = value;	}
		}
		public virtual MenuEHAUserPermissionDetail MenuEHAUserPermissionDetail
		{
			get { return _MenuDALDEFENUserPermissionDetail; }
			set { _MenuDALDEFENUserPermissionDetail = value;	}
		}
		public virtual HashSet<EHAUserPermissionHistory> EHAUserPermissionHistory
		{
			get { return _DALDEFENUserPermissionHistory; }
			set { _DALDEFENUserPermissionHistory = value;	}
		}

	}

}
