using System;
using UOWPatternLib;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace EasyLinkBusiness.CRMData
{
    public class MenuContactMethod:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<Member> _Member;
        #endregion

        #region Object Constructor

        public MenuContactMethod()
        {
            this.Member = new HashSet<Member>();
        }

        #endregion
        #region Public Properties

        public  int ID
        {
            get { return this._ID; }   
            set { this._ID = value; }
        }

        public  string Name
        {
            get { return this._Name; }   
            set { this._Name = value; }
        }

        public  bool Status
        {
            get { return this._Status; }   
            set { this._Status = value; }
        }

        public virtual HashSet<Member> Member
		{
			get { return this._Member; }
			set { this._Member = value;}
		}
	#endregion
    }
}
