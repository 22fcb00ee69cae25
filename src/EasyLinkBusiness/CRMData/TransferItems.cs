using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.CRMData
{
    using System;
    using System.Collections.Generic;
    
    public class TransferItems : UOWPatternLib.EntityBase
    {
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
        
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        
        public string TransferContent
        {
            get { return _TransferContent; }
            set { _TransferContent = value; }
        }
        
        public Nullable<int> Iteration
        {
            get { return _Iteration; }
            set { _Iteration = value; }
        }
        
        public bool Successful
        {
            get { return _Successful; }
            set { _Successful = value; }
        }
        
        public int TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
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
        
        public int ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
        }
        
        public Nullable<int> BinaryItemID
        {
            get { return _BinaryItemID; }
            set { _BinaryItemID = value; }
        }
        
    	private int _ID;
    	private int _ClientCompanyID;
    	private string _FileName;
    	private string _TransferContent;
    	private Nullable<int> _Iteration;
    	private bool _Successful;
    	private int _TypeID;
    	private int _InsertedByID;
    	private System.DateTime _InsertedDate;
    	private int _ApplicationID;
    	private Nullable<int> _BinaryItemID;

        public TransferItems()
        {
            this.MemberAudit = new HashSet<MemberAudit>();
            this.MemberPayment = new HashSet<MemberPayment>();
            this.MemberRenewal = new HashSet<MemberRenewal>();
            this.MemberTransfer = new HashSet<MemberTransfer>();
        }
    
        public virtual HashSet<MemberAudit> MemberAudit
        {
            get { return _MemberAudit; }
            set { _MemberAudit = value; }
        }
        
        public virtual HashSet<MemberPayment> MemberPayment
        {
            get { return _MemberPayment; }
            set { _MemberPayment = value; }
        }
        
        public virtual HashSet<MemberRenewal> MemberRenewal
        {
            get { return _MemberRenewal; }
            set { _MemberRenewal = value; }
        }
        
        public virtual HashSet<MemberTransfer> MemberTransfer
        {
            get { return _MemberTransfer; }
            set { _MemberTransfer = value; }
        }
        
        public virtual MenuTransferType MenuTransferType
        {
            get { return _MenuTransferType; }
            set { _MenuTransferType = value; }
        }
        
    	private HashSet<MemberAudit> _MemberAudit;
    	private HashSet<MemberPayment> _MemberPayment;
    	private HashSet<MemberRenewal> _MemberRenewal;
    	private HashSet<MemberTransfer> _MemberTransfer;
    	private MenuTransferType _MenuTransferType;
    }
}
