namespace EasyLinkBusiness.CRMData
{
    using System;
    using System.Collections.Generic;
    using UOWPatternLib;
    using System.Diagnostics;
    
    public class MenuMemberSource : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ApplicationID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _StyleID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _UserAssignable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientCompanyID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _ReportingVisible;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ListOrder;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<bool> _VoucherAssignable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<ClientCompanyUser> _ClientCompanyUser;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberRenewal> _MemberRenewal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<Session> _Session;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<MemberProduct> _MemberProduct;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<DiscountVoucherCode> _DiscountVoucherCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<Member> _Member;
    
        public MenuMemberSource()
        {
            this.ClientCompanyUser = new HashSet<ClientCompanyUser>();
            this.MemberRenewal = new HashSet<MemberRenewal>();
            this.Session = new HashSet<Session>();
            this.MemberProduct = new HashSet<MemberProduct>();
            this.DiscountVoucherCode = new HashSet<DiscountVoucherCode>();
            this.Member = new HashSet<Member>();
        }
        public int ID
        {
            get {
                return _ID;
            }
            set {
                _ID = value;
            }
        }
        public string Name
        {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }
        public bool Status
        {
            get {
                return _Status;
            }
            set {
                _Status = value;
            }
        }
        public int ApplicationID
        {
            get {
                return _ApplicationID;
            }
            set {
                _ApplicationID = value;
            }
        }
        public int StyleID
        {
            get {
                return _StyleID;
            }
            set {
                _StyleID = value;
            }
        }
        public bool UserAssignable
        {
            get {
                return _UserAssignable;
            }
            set {
                _UserAssignable = value;
            }
        }
        public Nullable<int> ClientCompanyID
        {
            get {
                return _ClientCompanyID;
            }
            set {
                _ClientCompanyID = value;
            }
        }
        public bool ReportingVisible
        {
            get {
                return _ReportingVisible;
            }
            set {
                _ReportingVisible = value;
            }
        }
        public Nullable<int> ListOrder
        {
            get {
                return _ListOrder;
            }
            set {
                _ListOrder = value;
            }
        }
        public Nullable<bool> VoucherAssignable
        {
            get {
                return _VoucherAssignable;
            }
            set {
                _VoucherAssignable = value;
            }
        }
        public virtual HashSet<ClientCompanyUser> ClientCompanyUser
        {
            get {
                return _ClientCompanyUser;
            }
            set {
                _ClientCompanyUser = value;
            }
        }
        public virtual HashSet<MemberRenewal> MemberRenewal
        {
            get {
                return _MemberRenewal;
            }
            set {
                _MemberRenewal = value;
            }
        }
        public virtual HashSet<Session> Session
        {
            get {
                return _Session;
            }
            set {
                _Session = value;
            }
        }
        public virtual HashSet<MemberProduct> MemberProduct
        {
            get {
                return _MemberProduct;
            }
            set {
                _MemberProduct = value;
            }
        }
        public virtual HashSet<DiscountVoucherCode> DiscountVoucherCode
        {
            get {
                return _DiscountVoucherCode;
            }
            set {
                _DiscountVoucherCode = value;
            }
        }
        public virtual HashSet<Member> Member
        {
            get {
                return _Member;
            }
            set {
                _Member = value;
            }
        }
    }
}
