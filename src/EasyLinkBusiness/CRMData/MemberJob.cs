using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
      public class MemberJob : EntityBase
      {   
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _MemberID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _JobID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private Nullable<DateTime> _ExportedDate;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _InsertedByID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private DateTime _InsertedDate;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _MemberProductID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.MemberProduct _MemberProduct;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.Member _Member;
    
    
            public int ID
            {
                get { return _ID;}
                set { _ID = value;}
            }
            public int MemberID
            {
                get { return _MemberID;}
                set { _MemberID = value;}
            }
            public int JobID
            {
                get { return _JobID;}
                set { _JobID = value;}
            }
            public Nullable<DateTime> ExportedDate
            {
                get { return _ExportedDate;}
                set { _ExportedDate = value;}
            }
            public int InsertedByID
            {
                get { return _InsertedByID;}
                set { _InsertedByID = value;}
            }
            public DateTime InsertedDate
            {
                get { return _InsertedDate;}
                set { _InsertedDate = value;}
            }
            public int MemberProductID
            {
                get { return _MemberProductID;}
                set { _MemberProductID = value;}
            }
            public virtual EasyLinkBusiness.CRMData.MemberProduct MemberProduct { get { return _MemberProduct; } set { _MemberProduct = value; }  }
            public virtual EasyLinkBusiness.CRMData.Member Member { get { return _Member; } set { _Member = value; }  }
    
    }

}
