using System;
using System.Collections.Generic;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class MenuDALDEFENSearchOverrideType : EntityBase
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
        private int _UpdatedByID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _UpdatedDate; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHASearchOverride> _DALDEFENSearchOverride; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users; 
 
 
        public MenuDALDEFENSearchOverrideType()
        {
			this.EHASearchOverride = new HashSet<EHASearchOverride>();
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
        public int UpdatedByID
        {
            get { return _UpdatedByID;  }
            set { _UpdatedByID = value; }
        }				
        public DateTime UpdatedDate
        {
            get { return _UpdatedDate;  }
            set { _UpdatedDate = value; }
        }				
 
		public virtual HashSet<EHASearchOverride> EHASearchOverride
		{
			get { return _DALDEFENSearchOverride; }
			set { _DALDEFENSearchOverride = value;	}
		}
		public virtual Users Users
		{
			get { return _Users; }
			set { _Users = value;	}
		}

	}

}
