using System;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class MenuDALDEFENProductTriageFeeConfig : EntityBase
    {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _SubscriptionClientProductID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientProductID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _PriceTypeID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAClientProduct _MenuDALDEFENClientProduct; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users; 
 
 
        public MenuDALDEFENProductTriageFeeConfig()
        {
        }
		
        public int ID
        {
            get { return _ID;  }
            set { _ID = value; }
        }				
        public int ClientCompanyID
        {
            get { return _ClientCompanyID;  }
            set { _ClientCompanyID = value; }
        }				
        public int? SubscriptionClientProductID
        {
            get { return _SubscriptionClientProductID;  }
            set { _SubscriptionClientProductID = value; }
        }				
        public int ClientProductID
        {
            get { return _ClientProductID;  }
            set { _ClientProductID = value; }
        }				
        public int PriceTypeID
        {
            get { return _PriceTypeID;  }
            set { _PriceTypeID = value; }
        }				
        public bool Status
        {
            get { return _Status;  }
            set { _Status = value; }
        }				
        public int InsertedByID
        {
            get { return _InsertedByID;  }
            set { _InsertedByID = value; }
        }				
        public DateTime InsertedDate
        {
            get { return _InsertedDate;  }
            set { _InsertedDate = value; }
        }				
 
		public virtual MenuEHAClientProduct MenuEHAClientProduct
		{
			get { return _MenuDALDEFENClientProduct; }
			set { _MenuDALDEFENClientProduct = value;	}
		}
		public virtual Users Users
		{
			get { return _Users; }
			set { _Users = value;	}
		}

	}

}
