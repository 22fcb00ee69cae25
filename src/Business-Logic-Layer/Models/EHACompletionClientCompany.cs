using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHACompletionClientCompany : EntityBase
    {
        #region Declarations

        private int _ID;
        private int _ClientCompanyID;
        private int _JC_CodeID;
        private bool _IsMaterialSpend;
        private bool _IsHideInApp;
        private bool _IsHideInServiceDeliveryPortal;
        private EHAJobCompletionCode _EHAJobCompletionCode;

        #endregion

        #region Constructor

        public EHACompletionClientCompany() { }

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }

        public int JC_CodeID
        {
            get { return _JC_CodeID; }
            set { _JC_CodeID = value; }
        }

        public bool IsMaterialSpend
        {
            get { return _IsMaterialSpend; }
            set { _IsMaterialSpend = value; }
        }

        public bool IsHideInApp
        {
            get { return _IsHideInApp; }
            set { _IsHideInApp = value; }
        }

        public bool IsHideInServiceDeliveryPortal
        {
            get { return _IsHideInServiceDeliveryPortal; }
            set { _IsHideInServiceDeliveryPortal = value; }
        }

        public virtual EHAJobCompletionCode EHAJobCompletionCode
        {
            get { return _EHAJobCompletionCode; }
            set { _EHAJobCompletionCode = value; }
        }

        #endregion
    }
}
