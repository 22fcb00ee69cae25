using System;
using System.Collections.Generic;
namespace EasyLinkBusiness.CRMData
{
    using System;
    using System.Collections.Generic;
    
    public class MemberProduct : UOWPatternLib.EntityBase
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MemberID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ClientSubscriptionProductID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientStatusID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _SourceID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ApplicationID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Mnemonic;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CoSigner;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _JoinDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _MembershipRenewalDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _AcceptedProductTandC;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _JoinedAtIncident;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<bool> _AlertWhenInArea;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<int> _ReferralSourceID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ClientReferrerCode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CustomField;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _IsDeleted;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MemberJob> _MemberJob;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MemberNote> _MemberNote;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MemberPayment> _MemberPayment;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuClientMembershipStatus _MenuClientMembershipStatus;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuClientSubscriptionProduct _MenuClientSubscriptionProduct;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuMemberSource _MenuMemberSource;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MemberRenewal> _MemberRenewal;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<MemberAddress> _MemberAddress;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Member _Member;
        public MemberProduct()
        {
            this.MemberJob = new HashSet<MemberJob>();
            this.MemberNote = new HashSet<MemberNote>();
            this.MemberPayment = new HashSet<MemberPayment>();

            this.MemberRenewal = new HashSet<MemberRenewal>();
            this.MemberAddress = new HashSet<MemberAddress>();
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
    
        public int ClientSubscriptionProductID
        {
            get	{ return  _ClientSubscriptionProductID; }
            set	
            {				
				_ClientSubscriptionProductID = value;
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
    
        public int SourceID
        {
            get	{ return  _SourceID; }
            set	
            {				
				_SourceID = value;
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
    
        public string Mnemonic
        {
            get	{ return  _Mnemonic; }
            set	
            {				
				_Mnemonic = value;
            }
        }
    
        public string CoSigner
        {
            get	{ return  _CoSigner; }
            set	
            {				
				_CoSigner = value;
            }
        }
    
        public Nullable<System.DateTime> JoinDate
        {
            get	{ return  _JoinDate; }
            set	
            {				
				_JoinDate = value;
            }
        }
    
        public Nullable<System.DateTime> MembershipRenewalDate
        {
            get	{ return  _MembershipRenewalDate; }
            set	
            {				
				_MembershipRenewalDate = value;
            }
        }
    
        public Nullable<bool> AcceptedProductTandC
        {
            get	{ return  _AcceptedProductTandC; }
            set	
            {				
				_AcceptedProductTandC = value;
            }
        }
    
        public Nullable<bool> JoinedAtIncident
        {
            get	{ return  _JoinedAtIncident; }
            set	
            {				
				_JoinedAtIncident = value;
            }
        }
    
        public Nullable<bool> AlertWhenInArea
        {
            get	{ return  _AlertWhenInArea; }
            set	
            {				
				_AlertWhenInArea = value;
            }
        }
    
        public Nullable<int> ReferralSourceID
        {
            get	{ return  _ReferralSourceID; }
            set	
            {				
				_ReferralSourceID = value;
            }
        }
    
        public string ClientReferrerCode
        {
            get	{ return  _ClientReferrerCode; }
            set	
            {				
				_ClientReferrerCode = value;
            }
        }
    
        public string CustomField
        {
            get	{ return  _CustomField; }
            set	
            {				
				_CustomField = value;
            }
        }
    
        public bool Status
        {
            get	{ return  _Status; }
            set	
            {				
				_Status = value;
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
        public bool IsDeleted
        {
            get	{ return  _IsDeleted; }
            set	
            {				
				_IsDeleted = value;
            }
        }
    
        public virtual HashSet<MemberJob> MemberJob
        {
            get	{ return  _MemberJob; }
            set	{		
                _MemberJob = value;
            }
        }
    
        public virtual HashSet<MemberNote> MemberNote
        {
            get	{ return  _MemberNote; }
            set	{		
                _MemberNote = value;
            }
        }
    
        public virtual HashSet<MemberPayment> MemberPayment
        {
            get	{ return  _MemberPayment; }
            set	{		
                _MemberPayment = value;
            }
        }
    
        public virtual MenuClientMembershipStatus MenuClientMembershipStatus
        {
            get	{ return  _MenuClientMembershipStatus; }
            set	{		
                _MenuClientMembershipStatus = value;
            }
        }
    
        public virtual MenuClientSubscriptionProduct MenuClientSubscriptionProduct
        {
            get	{ return  _MenuClientSubscriptionProduct; }
            set	{		
                _MenuClientSubscriptionProduct = value;
            }
        }
    
        public virtual MenuMemberSource MenuMemberSource
        {
            get	{ return  _MenuMemberSource; }
            set	{		
                _MenuMemberSource = value;
            }
        }
    
        public virtual HashSet<MemberRenewal> MemberRenewal
        {
            get	{ return  _MemberRenewal; }
            set	{		
                _MemberRenewal = value;
            }
        }
    
        public virtual HashSet<MemberAddress> MemberAddress
        {
            get	{ return  _MemberAddress; }
            set	{		
                _MemberAddress = value;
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
