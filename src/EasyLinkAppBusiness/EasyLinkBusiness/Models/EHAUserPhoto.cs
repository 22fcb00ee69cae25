using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAUserPhoto : EntityBase
    {
        #region [Auto-Generated Properties]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _Photo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        #endregion

        public EHAUserPhoto()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public byte[] Photo
        {
            get { return _Photo; }
            set { _Photo = value; }
        }

        public DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public int InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }

        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }
}
