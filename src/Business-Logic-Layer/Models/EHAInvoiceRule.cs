using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAInvoiceRule : EntityBase
    {
        #region Declarations

        private int _ID;
        private Nullable<int> _ClientCompanyID;
        private Nullable<bool> _AlreadyDone;
        private Nullable<decimal> _AmountGT;
        private Nullable<decimal> _AmountLT;
        private Nullable<bool> _JobSheetUploaded;
        private bool _Status;
        #endregion

        #region Constructor

        public EHAInvoiceRule() { }

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public Nullable<int> ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        public Nullable<bool> AlreadyDone
        {
            get { return _AlreadyDone; }
            set { _AlreadyDone = value; }
        }

        public Nullable<decimal> AmountGT
        {
            get { return _AmountGT; }
            set { _AmountGT = value; }
        }

        public Nullable<decimal> AmountLT
        {
            get { return _AmountLT; }
            set { _AmountLT = value; }
        }

        public Nullable<bool> JobSheetUploaded
        {
            get { return _JobSheetUploaded; }
            set { _JobSheetUploaded = value; }
        }

        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        #endregion
    }
}
