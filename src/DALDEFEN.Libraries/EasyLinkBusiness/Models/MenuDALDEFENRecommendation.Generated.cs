using System;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class MenuDALDEFENRecommendation : EntityBase
    {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Description; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _ListOrder; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _CompanyID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _ClientCompanyID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _JobTypeID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JC_Code; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsRequired; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _InsertedByID; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _InsertedDate; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobType _MenuDALDEFENJobType; 
 
 
        public MenuDALDEFENRecommendation()
        {
        }
		
        public int ID
        {
            get { return _ID;  }
            set { _ID = value; }
        }				
        public string Description
        {
            get { return _Description;  }
            set { _Description = value; }
        }				
        public int? ListOrder
        {
            get { return _ListOrder;  }
            set { _ListOrder = value; }
        }				
        public bool Status
        {
            get { return _Status;  }
            set { _Status = value; }
        }				
        public int? CompanyID
        {
            get { return _CompanyID;  }
            set { _CompanyID = value; }
        }				
        public int? ClientCompanyID
        {
            get { return _ClientCompanyID;  }
            set { _ClientCompanyID = value; }
        }				
        public int? JobTypeID
        {
            get { return _JobTypeID;  }
            set { _JobTypeID = value; }
        }				
        public string JC_Code
        {
            get { return _JC_Code;  }
            set { _JC_Code = value; }
        }				
        public bool IsRequired
        {
            get { return _IsRequired;  }
            set { _IsRequired = value; }
        }				
        public int? InsertedByID
        {
            get { return _InsertedByID;  }
            set { _InsertedByID = value; }
        }				
        public DateTime? InsertedDate
        {
            get { return _InsertedDate;  }
            set { _InsertedDate = value; }
        }				
 
		public virtual MenuEHAJobType MenuEHAJobType
		{
			get { return _MenuDALDEFENJobType; }
			set { _MenuDALDEFENJobType = value;	}
		}

	}

}
