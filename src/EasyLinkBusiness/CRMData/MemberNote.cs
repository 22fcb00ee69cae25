using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
      public class MemberNote : EntityBase
      {   
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _MemberID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _Note;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _InsertedByID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private DateTime _InsertedDate;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ApplicationID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _Mnemonic;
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
            public string Note
            {
                get { return _Note;}
                set { _Note = value;}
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
            public int ApplicationID
            {
                get { return _ApplicationID;}
                set { _ApplicationID = value;}
            }
            public string Mnemonic
            {
                get { return _Mnemonic;}
                set { _Mnemonic = value;}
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
