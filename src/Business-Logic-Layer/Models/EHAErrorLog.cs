using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAErrorLog : EntityBase
    {
        #region Declarations

        private int _ID;
        private string _ErrorMessage;
        private Nullable<int> _UserID;
        private Nullable<int> _SessionID;
        private int _EHAApplicationID;
        private System.DateTime _InsertedDate;
        private Nullable<int> _JobID;
        private bool _AuthenticationError;
        private EHAToken _EHAToken;
        private Users _Users;
        private EHAJobView _EHAJobView;

        #endregion

        #region Constructor

        public EHAErrorLog() { }

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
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

        public int EHAApplicationID
        {
            get { return _EHAApplicationID; }
            set { _EHAApplicationID = value; }
        }

        public System.DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public Nullable<int> JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }

        public bool AuthenticationError
        {
            get { return _AuthenticationError; }
            set { _AuthenticationError = value; }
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
