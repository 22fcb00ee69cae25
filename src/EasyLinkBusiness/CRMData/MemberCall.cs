using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
      public class MemberCall : EntityBase
      {   
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _MemberID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ScriptSessionID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _InsertedByID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private DateTime _InsertedDate;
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
            public int ScriptSessionID
            {
                get { return _ScriptSessionID;}
                set { _ScriptSessionID = value;}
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
            public virtual EasyLinkBusiness.CRMData.Member Member { get { return _Member; } set { _Member = value; }  }
    
    }

}
