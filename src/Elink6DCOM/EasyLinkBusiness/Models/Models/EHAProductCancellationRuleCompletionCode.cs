namespace EasyLinkBusiness.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;

    /// <summary>
    /// Entity class that corresponds to the EHAProductCancellationRuleCompletionCode table
    /// </summary>
    public class EHAProductCancellationRuleCompletionCode : UOWPatternLib.EntityBase
    {
        /// <summary>
        /// Private variable holding the primary key values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        /// <summary>
        /// Private variable holding the CancellationRuleID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _CancellationRuleID;
        /// <summary>
        /// Private variable holding the CompletionCodeID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _CompletionCodeID;
        /// <summary>
        /// Private variable holding the InsertedByID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID;
        /// <summary>
        /// Private variable holding the InsertedDate values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        /// <summary>
        /// Private variable holding the EHAJobCompletionCode values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobCompletionCode _EHAJobCompletionCode;
        /// <summary>
        /// Private variable holding the EHAProductCancellationRule values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAProductCancellationRule _EHAProductCancellationRule;
        /// <summary>
        /// Private variable holding the Users values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;

        /// <summary>
        /// Constructor
        /// </summary>
        public EHAProductCancellationRuleCompletionCode()
        {
        }

        /// <summary>
        /// Gets or sets the ID value
        /// </summary>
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

        /// <summary>
        /// Gets or sets the CancellationRuleID value
        /// </summary>
        public int CancellationRuleID
        {
            get
            {
                return this._CancellationRuleID;
            }
            set
            {
                this._CancellationRuleID = value;
            }
        }

        /// <summary>
        /// Gets or sets the CompletionCodeID value
        /// </summary>
        public int CompletionCodeID
        {
            get
            {
                return this._CompletionCodeID;
            }
            set
            {
                this._CompletionCodeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the InsertedByID value
        /// </summary>
        public int InsertedByID
        {
            get
            {
                return this._InsertedByID;
            }
            set
            {
                this._InsertedByID = value;
            }
        }

        /// <summary>
        /// Gets or sets the InsertedDate value
        /// </summary>
        public DateTime InsertedDate
        {
            get
            {
                return this._InsertedDate;
            }
            set
            {
                this._InsertedDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the EHAJobCompletionCode value
        /// </summary>
        public virtual EHAJobCompletionCode EHAJobCompletionCode
        {
            get
            {
                return this._EHAJobCompletionCode;
            }
            set
            {
                this._EHAJobCompletionCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the EHAProductCancellationRule value
        /// </summary>
        public virtual EHAProductCancellationRule EHAProductCancellationRule
        {
            get
            {
                return this._EHAProductCancellationRule;
            }
            set
            {
                this._EHAProductCancellationRule = value;
            }
        }

        /// <summary>
        /// Gets or sets the Users value
        /// </summary>
        public virtual Users Users
        {
            get
            {
                return this._Users;
            }
            set
            {
                this._Users = value;
            }
        }
    }
}
