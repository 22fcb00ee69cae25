using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAVendorUser : EntityBase
    {
        #region [Auto-Generated Properties]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _StartSuburbID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _BusinessDayInstruction;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _NonBusinessDayInstruction;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _LastModifiedDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        #endregion

        public EHAVendorUser()
        {
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public int? StartSuburbID
        {
            get { return _StartSuburbID; }
            set { _StartSuburbID = value; }
        }

        public string BusinessDayInstruction
        {
            get { return _BusinessDayInstruction; }
            set { _BusinessDayInstruction = value; }
        }

        public string NonBusinessDayInstruction
        {
            get { return _NonBusinessDayInstruction; }
            set { _NonBusinessDayInstruction = value; }
        }

        public DateTime LastModifiedDateTime
        {
            get { return _LastModifiedDateTime; }
            set { _LastModifiedDateTime = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }
    }
}
