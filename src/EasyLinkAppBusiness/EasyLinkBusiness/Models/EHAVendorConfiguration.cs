using System;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAVendorConfiguration : EntityBase
    {
        #region [Auto-Generated Properties]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _VendorID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _InternalGHRVendor;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Instruction;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _LastModifiedDateTime;
        #endregion

        public EHAVendorConfiguration()
        {
        }

        public int VendorID
        {
            get { return _VendorID; }
            set { _VendorID = value; }
        }

        public bool InternalJALVIRENVendor
        {
            get { return _InternalGHRVendor; }
            set { _InternalGHRVendor = value; }
        }

        public string Instruction
        {
            get { return _Instruction; }
            set { _Instruction = value; }
        }

        public DateTime? LastModifiedDateTime
        {
            get { return _LastModifiedDateTime; }
            set { _LastModifiedDateTime = value; }
        }
    }
}
