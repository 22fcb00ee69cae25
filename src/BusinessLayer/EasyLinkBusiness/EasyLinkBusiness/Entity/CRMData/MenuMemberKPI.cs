using System;
using UOWPatternLib;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace EasyLinkBusiness.CRMData
{
    public class MenuMemberKPI:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ModeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsDrillDown;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _ParentID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _DynamicWhere;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _GetChildrenMethodName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _ClientCompanyID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuMemberKPIMode _MenuMemberKPIMode;
        #endregion

        #region Object Constructor

        public MenuMemberKPI()
        {
        }

        #endregion
        #region Public Properties

        public  int ID
        {
            get { return this._ID; }   
            set { this._ID = value; }
        }

        public  int ModeID
        {
            get { return this._ModeID; }   
            set { this._ModeID = value; }
        }

        public  string Name
        {
            get { return this._Name; }   
            set { this._Name = value; }
        }

        public  bool IsDrillDown
        {
            get { return this._IsDrillDown; }   
            set { this._IsDrillDown = value; }
        }

        public  int? ParentID
        {
            get { return this._ParentID; }   
            set { this._ParentID = value; }
        }

        public  string DynamicWhere
        {
            get { return this._DynamicWhere; }   
            set { this._DynamicWhere = value; }
        }

        public  string GetChildrenMethodName
        {
            get { return this._GetChildrenMethodName; }   
            set { this._GetChildrenMethodName = value; }
        }

        public  bool Status
        {
            get { return this._Status; }   
            set { this._Status = value; }
        }

        public  int ListOrder
        {
            get { return this._ListOrder; }   
            set { this._ListOrder = value; }
        }

        public  int? ClientCompanyID
        {
            get { return this._ClientCompanyID; }   
            set { this._ClientCompanyID = value; }
        }

        public virtual MenuMemberKPIMode MenuMemberKPIMode
		{
			get { return this._MenuMemberKPIMode; }
			set { this._MenuMemberKPIMode = value;}
		}
	#endregion
    }
}
