using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAInterestingThingsLog : EntityBase
    {
        #region Declarations

        private long _ID;
        private string _LogCategory;
        private string _LogData;
        private DateTime _InsertedDate;
        private Nullable<int> _UserID;
        private Nullable<int> _SessionID;
        private Nullable<int> _JobID;
        private int _EHAApplicationID;
        private EHAToken _EHAToken;
        private Users _Users;
        private EHAJobView _EHAJobView;

        #endregion

        #region Constructor

        public EHAInterestingThingsLog() { }

        #endregion

        #region Public Properties

        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string LogCategory
        {
            get { return _LogCategory; }
            set { _LogCategory = value; }
        }

        public string LogData
        {
            get { return _LogData; }
            set { _LogData = value; }
        }

        public DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public Nullable<int> UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        public Nullable<int> SessionID
        {
            get { return _SessionID; }
            set { _SessionID = value; }
        }

        public Nullable<int> JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }

        public int EHAApplicationID
        {
            get { return _EHAApplicationID; }
            set { _EHAApplicationID = value; }
        }

        public virtual EHAToken EHAToken
        {
            get { return _EHAToken; }
            set { _EHAToken = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual EHAJobView EHAJobView
        {
            get { return _EHAJobView; }
            set { _EHAJobView = value; }
        }

        #endregion
    }
}
