using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
      public class MemberAudit : EntityBase
      {   
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _TableName;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _ColumnName;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _PrimaryKeyValue;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _OldValue;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _NewValue;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ApplicationID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _InsertedByID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private DateTime _InsertedDate;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private Nullable<int> _TransferItemID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _Process;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.TransferItems _TransferItems;
    
    
            public int ID
            {
                get { return _ID;}
                set { _ID = value;}
            }
            public string TableName
            {
                get { return _TableName;}
                set { _TableName = value;}
            }
            public string ColumnName
            {
                get { return _ColumnName;}
                set { _ColumnName = value;}
            }
            public int PrimaryKeyValue
            {
                get { return _PrimaryKeyValue;}
                set { _PrimaryKeyValue = value;}
            }
            public string OldValue
            {
                get { return _OldValue;}
                set { _OldValue = value;}
            }
            public string NewValue
            {
                get { return _NewValue;}
                set { _NewValue = value;}
            }
            public int ApplicationID
            {
                get { return _ApplicationID;}
                set { _ApplicationID = value;}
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
            public Nullable<int> TransferItemID
            {
                get { return _TransferItemID;}
                set { _TransferItemID = value;}
            }
            public string Process
            {
                get { return _Process;}
                set { _Process = value;}
            }
            public virtual EasyLinkBusiness.CRMData.TransferItems TransferItems { get { return _TransferItems; } set { _TransferItems = value; }  }
    
    }

}
