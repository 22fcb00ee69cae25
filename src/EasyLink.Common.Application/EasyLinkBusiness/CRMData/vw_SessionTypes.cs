using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Diagnostics;
using UOWPatternLib;


namespace EasyLinkBusiness.CRMData
{
    public class vw_SessionTypes : EntityBase
    {
        #region Private Varibles
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _SourceID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _UserID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SessionType;

        #endregion


        #region Constructors

        public vw_SessionTypes()
        {

        }

        #endregion


        #region Properties
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
        public int SourceID
        {
            get { return _SourceID; }
            set { _SourceID = value; }
        }
        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        public int? UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        public string SessionType
        {
            get { return _SessionType; }
            set { _SessionType = value; }
        }

        #endregion
    }
}
