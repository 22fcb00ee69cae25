#pragma warning disable 1591

namespace EasyLinkBusiness.Models
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using UOWPatternLib;
    
    
    public class EHAJobCompletionCode : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Code;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Description;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ListOrder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientCompanyID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHACompletionClientCompany> _EHACompletionClientCompany;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAProductCancellationRuleCompletionCode> _EHAProductCancellationRuleCompletionCode;
        
        public EHAJobCompletionCode()
        {
            this.EHACompletionClientCompany = new HashSet<EHACompletionClientCompany>();
            this.EHAProductCancellationRuleCompletionCode = new HashSet<EHAProductCancellationRuleCompletionCode>();
        }
    
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }
    
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
            }
        }
    
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }
    
        public Nullable<int> ListOrder
        {
            get
            {
                return this._ListOrder;
            }
            set
            {
                this._ListOrder = value;
            }
        }
    
        public bool Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }
    
        public Nullable<int> ClientCompanyID
        {
            get
            {
                return this._ClientCompanyID;
            }
            set
            {
                this._ClientCompanyID = value;
            }
        }
    
        public virtual HashSet<EHACompletionClientCompany> EHACompletionClientCompany
        {
            get
            {
                return this._EHACompletionClientCompany;
            }
            set
            {
                this._EHACompletionClientCompany = value;
            }
        }
    
        public virtual HashSet<EHAProductCancellationRuleCompletionCode> EHAProductCancellationRuleCompletionCode
        {
            get
            {
                return this._EHAProductCancellationRuleCompletionCode;
            }
            set
            {
                this._EHAProductCancellationRuleCompletionCode = value;
            }
        }
    }
}
#pragma warning restore 1591
