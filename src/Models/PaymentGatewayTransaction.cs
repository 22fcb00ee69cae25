using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class PaymentGatewayTransaction : EntityBase
    {
        private int _ID;
        private int _JobID;
        private string _TransactionRefID;
        private string _OrderInfo;
        private int _Amount;
        private string _Action;
        private string _Merchant;
        private string _Version;
        private bool _Validated;
        private bool _Successful;
        private string _ResponseCode;
        private string _TransactionNumber;
        private string _Message;
        private string _ReceiptNo;
        private string _BatchNo;
        private string _AuthoriseID;
        private string _CardCode;
        private string _CSCResponseCode;
        private string _AVSResultCode;
        private string _AcqResponseCode;
        private string _AcqAVSResponseCode;
        private string _AcqCSCResponseCode;
        private int _ApplicationID;
        private int _InsertedByID;
        private System.DateTime _InsertedDate;
        private MenuApplication _MenuApplication;

        public PaymentGatewayTransaction()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }

        public string TransactionRefID
        {
            get { return _TransactionRefID; }
            set { _TransactionRefID = value; }
        }

        public string OrderInfo
        {
            get { return _OrderInfo; }
            set { _OrderInfo = value; }
        }

        public int Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }

        public string Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        public string Merchant
        {
            get { return _Merchant; }
            set { _Merchant = value; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public bool Validated
        {
            get { return _Validated; }
            set { _Validated = value; }
        }

        public bool Successful
        {
            get { return _Successful; }
            set { _Successful = value; }
        }

        public string ResponseCode
        {
            get { return _ResponseCode; }
            set { _ResponseCode = value; }
        }

        public string TransactionNumber
        {
            get { return _TransactionNumber; }
            set { _TransactionNumber = value; }
        }

        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        public string ReceiptNo
        {
            get { return _ReceiptNo; }
            set { _ReceiptNo = value; }
        }

        public string BatchNo
        {
            get { return _BatchNo; }
            set { _BatchNo = value; }
        }

        public string AuthoriseID
        {
            get { return _AuthoriseID; }
            set { _AuthoriseID = value; }
        }

        public string CardCode
        {
            get { return _CardCode; }
            set { _CardCode = value; }
        }

        public string CSCResponseCode
        {
            get { return _CSCResponseCode; }
            set { _CSCResponseCode = value; }
        }

        public string AVSResultCode
        {
            get { return _AVSResultCode; }
            set { _AVSResultCode = value; }
        }

        public string AcqResponseCode
        {
            get { return _AcqResponseCode; }
            set { _AcqResponseCode = value; }
        }

        public string AcqAVSResponseCode
        {
            get { return _AcqAVSResponseCode; }
            set { _AcqAVSResponseCode = value; }
        }

        public string AcqCSCResponseCode
        {
            get { return _AcqCSCResponseCode; }
            set { _AcqCSCResponseCode = value; }
        }

        public int ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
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

        public virtual MenuApplication MenuApplication
        {
            get { return _MenuApplication; }
            set { _MenuApplication = value; }
        }
    }
}
