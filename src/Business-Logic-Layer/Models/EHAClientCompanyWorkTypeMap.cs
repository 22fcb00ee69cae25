using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAClientCompanyWorkTypeMap : EntityBase
    {
        #region Declarations

        private int _ID;
        private int _EmergencyClientID;
        private int _ScheduledClientID;
        private int _InsertedByID;
        private System.DateTime _InsertedDate;
        private Nullable<int> _CompanyID;
        private Users _Users;

        #endregion

        #region Constructor
        public EHAClientCompanyWorkTypeMap() { }
        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int EmergencyClientID
        {
            get { return _EmergencyClientID; }
            set { _EmergencyClientID = value; }
        }

        public int ScheduledClientID
        {
            get { return _ScheduledClientID; }
            set { _ScheduledClientID = value; }
        }

        public int InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }

        public System.DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public Nullable<int> CompanyID
        {
            get { return _CompanyID; }
            set { _CompanyID = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        #endregion
    }
}
