using System;
using System.Collections.Generic;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class MenuDALDEFENSuburbCategoryType : EntityBase
    {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _UserAssignable; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UpdatedByID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _UpdatedDate; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _ShowInCategorisation; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _DisplayColumnWidth; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _UseSearchControl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AllocationAdminFilter; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AllocationExportGroup; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _KPIFilter; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHASuburbCategory> _DALDEFENSuburbCategory; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users; 
 
 
        public MenuDALDEFENSuburbCategoryType()
        {
			this.EHASuburbCategory = new HashSet<EHASuburbCategory>();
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
        public bool UserAssignable
        {
            get { return _UserAssignable;  }
            set { _UserAssignable = value; }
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
        public bool ShowInCategorisation
        {
            get { return _ShowInCategorisation;  }
            set { _ShowInCategorisation = value; }
        }				
        public int? DisplayColumnWidth
        {
            get { return _DisplayColumnWidth;  }
            set { _DisplayColumnWidth = value; }
        }				
        public bool UseSearchControl
        {
            get { return _UseSearchControl;  }
            set { _UseSearchControl = value; }
        }				
        public bool AllocationAdminFilter
        {
            get { return _AllocationAdminFilter;  }
            set { _AllocationAdminFilter = value; }
        }				
        public bool AllocationExportGroup
        {
            get { return _AllocationExportGroup;  }
            set { _AllocationExportGroup = value; }
        }				
        public bool KPIFilter
        {
            get { return _KPIFilter;  }
            set { _KPIFilter = value; }
        }				
 
		public virtual HashSet<EHASuburbCategory> EHASuburbCategory
		{
			get { return _DALDEFENSuburbCategory; }
			set { _DALDEFENSuburbCategory = value;	}
		}
		public virtual Users Users
		{
			get { return _Users; }
			set { _Users = value;	}
		}

	}

}
