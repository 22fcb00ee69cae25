using System.Collections.Generic;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class MenuDALDEFENSystemHealthStatus : EntityBase
    {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHASystemHealth> _DALDEFENSystemHealth; 
 
 
        public MenuDALDEFENSystemHealthStatus()
        {
			this.EHASystemHealth = new HashSet<EHASystemHealth>();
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
 
		public virtual HashSet<EHASystemHealth> EHASystemHealth
		{
			get { return _DALDEFENSystemHealth; }
			set { _DALDEFENSystemHealth = value;	}
		}

	}

}
