using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAZoneETA : EntityBase
    {
        #region [Auto-Generated Properties]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ZoneID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobTypeGroupID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ETA;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _UpdatedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _UpdatedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users1;
        #endregion

        public EHAZoneETA()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int ZoneID
        {
            get { return _ZoneID; }
            set { _ZoneID = value; }
        }

        public int JobTypeGroupID
        {
            get { return _JobTypeGroupID; }
            set { _JobTypeGroupID = value; }
        }

        public int ETA
        {
            get { return _ETA; }
            set { _ETA = value; }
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

        public int? UpdatedByID
        {
            get { return _UpdatedByID; }
            set { _UpdatedByID = value; }
        }

        public DateTime? UpdatedDate
        {
            get { return _UpdatedDate; }
            set { _UpdatedDate = value; }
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
