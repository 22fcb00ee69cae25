using System;
namespace EasyLinkBusiness.CRMData
{
    using System;
    
    public class MemberRenewal : UOWPatternLib.EntityBase
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MemberID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _DateRenewalDue;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _SourceID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _TransferID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientStatusID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _AddressChangeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _ChargeJoinFee;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _ActionRequired;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MemberProductID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _NewRenewalDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsDeleted;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuMemberSource _MenuMemberSource;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private TransferItems _TransferItems;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuClientMembershipStatus _MenuClientMembershipStatus;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MemberProduct _MemberProduct;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Member _Member;
        public MemberRenewal()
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
    
        public System.DateTime DateRenewalDue
        {
            get	{ return  _DateRenewalDue; }
            set	
            {				
				_DateRenewalDue = value;
            }
        }
    
        public int SourceID
        {
            get	{ return  _SourceID; }
            set	
            {				
				_SourceID = value;
            }
        }
    
        public Nullable<int> TransferID
        {
            get	{ return  _TransferID; }
            set	
            {				
				_TransferID = value;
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
    
        public Nullable<int> ClientStatusID
        {
            get	{ return  _ClientStatusID; }
            set	
            {				
				_ClientStatusID = value;
            }
        }
    
        public int AddressChangeID
        {
            get	{ return  _AddressChangeID; }
            set	
            {				
				_AddressChangeID = value;
            }
        }
    
        public bool ChargeJoinFee
        {
            get	{ return  _ChargeJoinFee; }
            set	
            {				
				_ChargeJoinFee = value;
            }
        }
    
        public bool ActionRequired
        {
            get	{ return  _ActionRequired; }
            set	
            {				
				_ActionRequired = value;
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
    
        public Nullable<System.DateTime> NewRenewalDate
        {
            get	{ return  _NewRenewalDate; }
            set	
            {				
				_NewRenewalDate = value;
            }
        }
    
        public bool IsDeleted
        {
            get	{ return  _IsDeleted; }
            set	
            {				
				_IsDeleted = value;
            }
        }
    
        public virtual MenuMemberSource MenuMemberSource
        {
            get	{ return  _MenuMemberSource; }
            set	{		
                _MenuMemberSource = value;
            }
        }
    
        public virtual TransferItems TransferItems
        {
            get	{ return  _TransferItems; }
            set	{		
                _TransferItems = value;
            }
        }
    
        public virtual MenuClientMembershipStatus MenuClientMembershipStatus
        {
            get	{ return  _MenuClientMembershipStatus; }
            set	{		
                _MenuClientMembershipStatus = value;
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
