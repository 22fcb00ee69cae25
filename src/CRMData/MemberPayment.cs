using System;
namespace EasyLinkBusiness.CRMData
{
    using System;
    
    public class MemberPayment : UOWPatternLib.EntityBase
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MemberID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TransactionReference;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal _Amount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _TransactionSucceeded;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _PaymentTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _TransferItemID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _ClosedOff;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ApplicationID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MemberProductID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuPaymentType _MenuPaymentType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private TransferItems _TransferItems;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MemberProduct _MemberProduct;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Member _Member;
        public MemberPayment()
        {

        }
    
        public int ID
        {
            get	{ return  _ID; }
            set	
            {				
				_ID = value;
            }
        }
    
        public int MemberID
        {
            get	{ return  _MemberID; }
            set	
            {				
				_MemberID = value;
            }
        }
    
        public string TransactionReference
        {
            get	{ return  _TransactionReference; }
            set	
            {				
				_TransactionReference = value;
            }
        }
    
        public decimal Amount
        {
            get	{ return  _Amount; }
            set	
            {				
				_Amount = value;
            }
        }
    
        public bool TransactionSucceeded
        {
            get	{ return  _TransactionSucceeded; }
            set	
            {				
				_TransactionSucceeded = value;
            }
        }
    
        public int InsertedByID
        {
            get	{ return  _InsertedByID; }
            set	
            {				
				_InsertedByID = value;
            }
        }
    
        public System.DateTime InsertedDate
        {
            get	{ return  _InsertedDate; }
            set	
            {				
				_InsertedDate = value;
            }
        }
    
        public int PaymentTypeID
        {
            get	{ return  _PaymentTypeID; }
            set	
            {				
				_PaymentTypeID = value;
            }
        }
    
        public Nullable<int> TransferItemID
        {
            get	{ return  _TransferItemID; }
            set	
            {				
				_TransferItemID = value;
            }
        }
    
        public bool ClosedOff
        {
            get	{ return  _ClosedOff; }
            set	
            {				
				_ClosedOff = value;
            }
        }
    
        public int ApplicationID
        {
            get	{ return  _ApplicationID; }
            set	
            {				
				_ApplicationID = value;
            }
        }
    
        public int MemberProductID
        {
            get	{ return  _MemberProductID; }
            set	
            {				
				_MemberProductID = value;
            }
        }
    
        public virtual MenuPaymentType MenuPaymentType
        {
            get	{ return  _MenuPaymentType; }
            set	{		
                _MenuPaymentType = value;
            }
        }
    
        public virtual TransferItems TransferItems
        {
            get	{ return  _TransferItems; }
            set	{		
                _TransferItems = value;
            }
        }
    
        public virtual MemberProduct MemberProduct
        {
            get	{ return  _MemberProduct; }
            set	{		
                _MemberProduct = value;
            }
        }
    
        public virtual Member Member
        {
            get	{ return  _Member; }
            set	{		
                _Member = value;
            }
        }
    }
}
