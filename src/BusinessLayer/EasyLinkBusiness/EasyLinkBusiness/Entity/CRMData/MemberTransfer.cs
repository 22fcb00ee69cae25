using System;
using UOWPatternLib;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace EasyLinkBusiness.CRMData
{
    public class MemberTransfer:EntityBase
    {
        #region Persistent Properties
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MemberID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _TransferItemID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TransferItems _TransferItems;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Member _Member;
        #endregion

        #region Object Constructor

        public MemberTransfer()
        {
        }

        #endregion
        #region Public Properties

        public  int ID
        {
            get { return this._ID; }   
            set { this._ID = value; }
        }

        public  int MemberID
        {
            get { return this._MemberID; }   
            set { this._MemberID = value; }
        }

        public  int TransferItemID
        {
            get { return this._TransferItemID; }   
            set { this._TransferItemID = value; }
        }

        public  int InsertedByID
        {
            get { return this._InsertedByID; }   
            set { this._InsertedByID = value; }
        }

        public  DateTime InsertedDate
        {
            get { return this._InsertedDate; }   
            set { this._InsertedDate = value; }
        }

		public virtual TransferItems TransferItems
		{
			get { return this._TransferItems; }
			set { this._TransferItems = value;}
		}
		public virtual Member Member
		{
			get { return this._Member; }
			set { this._Member = value;}
		}
	#endregion
    }
}
