using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAUserAPI : EntityBase
    {
        #region [Auto-Generated Properties]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _SessionLength;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users1;
        #endregion

        public EHAUserAPI()
        {
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public int SessionLength
        {
            get { return _SessionLength; }
            set { _SessionLength = value; }
        }

        public int InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }

        public DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual Users Users1
        {
            get { return _Users1; }
            set { _Users1 = value; }
        }
    }
}
