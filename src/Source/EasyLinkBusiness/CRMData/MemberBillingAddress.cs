namespace EasyLinkBusiness.CRMData
{
    using System;
    using UOWPatternLib;

    public class MemberBillingAddress : EntityBase
    {
        #region Public Constructors
        
        public MemberBillingAddress()
        {
        }

        #endregion
        #region Public Properties
        
        public virtual Member Member
        {
            get
            {
                return this._Member;
            }
            set
            {
                this._Member = value;
            }
        }

        #endregion
        #region Private Fields
        
        private int _ID;

        private int _MemberID;

        private string _UnstructuredAddress;

        private bool _Status;

        private int _InsertedByID;

        private System.DateTime _InsertedDate;

        private Member _Member;

        #endregion
        #region Public Properties
        
        public int ID
        {
            get
            {
                return ((System.Int32)(this._ID));
            }
            set
            {
                this._ID = value;
            }
        }

        public int MemberID
        {
            get
            {
                return ((System.Int32)(this._MemberID));
            }
            set
            {
                this._MemberID = value;
            }
        }

        public string UnstructuredAddress
        {
            get
            {
                return ((System.String)(this._UnstructuredAddress));
            }
            set
            {
                this._UnstructuredAddress = value;
            }
        }

        public bool Status
        {
            get
            {
                return ((System.Boolean)(this._Status));
            }
            set
            {
                this._Status = value;
            }
        }

        public int InsertedByID
        {
            get
            {
                return ((System.Int32)(this._InsertedByID));
            }
            set
            {
                this._InsertedByID = value;
            }
        }

        public System.DateTime InsertedDate
        {
            get
            {
                return ((System.DateTime)(this._InsertedDate));
            }
            set
            {
                this._InsertedDate = value;
            }
        }

        #endregion
    }
}
