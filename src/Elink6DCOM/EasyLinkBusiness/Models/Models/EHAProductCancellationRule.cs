namespace EasyLinkBusiness.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;

    /// <summary>
    /// Entity class that corresponds to the EHAProductCancellationRule table
    /// </summary>
    public class EHAProductCancellationRule : UOWPatternLib.EntityBase
    {
        /// <summary>
        /// Private variable holding the primary key values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        /// <summary>
        /// Private variable holding the ClientCompanyID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
        /// <summary>
        /// Private variable holding the WorkTypeID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _WorkTypeID;
        /// <summary>
        /// Private variable holding the UnallocatedDiscountedCalloutFee values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _UnallocatedDiscountedCalloutFee;
        /// <summary>
        /// Private variable holding the AllocatedDiscountedCalloutFee values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _AllocatedDiscountedCalloutFee;
        /// <summary>
        /// Private variable holding the UnallocatedDiscountedCalloutCost values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _UnallocatedDiscountedCalloutCost;
        /// <summary>
        /// Private variable holding the AllocatedDiscountedCalloutCost values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _AllocatedDiscountedCalloutCost;
        /// <summary>
        /// Private variable holding the DestinationJobStatusID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _DestinationJobStatusID;
        /// <summary>
        /// Private variable holding the AutoGenerateJobSheet values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AutoGenerateJobSheet;
        /// <summary>
        /// Private variable holding the Status values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status;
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
        /// Private variable holding the UpdatedByID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _UpdatedByID;
        /// <summary>
        /// Private variable holding the UpdatedDate values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<DateTime> _UpdatedDate;
        /// <summary>
        /// Private variable holding the WithEffectDate values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _WithEffectDate;
        /// <summary>
        /// Private variable holding the ProcessHeld values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _ProcessHeld;
        /// <summary>
        /// Private variable holding the MenuEHAJobViewStatus values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobViewStatus _MenuEHAJobViewStatus;
        /// <summary>
        /// Private variable holding the MenuEHAWorkType values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAWorkType _MenuEHAWorkType;
        /// <summary>
        /// Private variable holding the Users values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        /// <summary>
        /// Private variable holding the Users1 values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users1;
        /// <summary>
        /// Private variable holding the EHAProductCancellationRuleCompletionCode values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAProductCancellationRuleCompletionCode> _EHAProductCancellationRuleCompletionCode;

        /// <summary>
        /// Constructor
        /// </summary>
        public EHAProductCancellationRule()
        {
            this.EHAProductCancellationRuleCompletionCode = new HashSet<EHAProductCancellationRuleCompletionCode>();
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
        /// Gets or sets the ClientCompanyID value
        /// </summary>
        public int ClientCompanyID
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

        /// <summary>
        /// Gets or sets the WorkTypeID value
        /// </summary>
        public int WorkTypeID
        {
            get
            {
                return this._WorkTypeID;
            }
            set
            {
                this._WorkTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the UnallocatedDiscountedCalloutFee value
        /// </summary>
        public decimal UnallocatedDiscountedCalloutFee
        {
            get
            {
                return this._UnallocatedDiscountedCalloutFee;
            }
            set
            {
                this._UnallocatedDiscountedCalloutFee = value;
            }
        }

        /// <summary>
        /// Gets or sets the AllocatedDiscountedCalloutFee value
        /// </summary>
        public decimal AllocatedDiscountedCalloutFee
        {
            get
            {
                return this._AllocatedDiscountedCalloutFee;
            }
            set
            {
                this._AllocatedDiscountedCalloutFee = value;
            }
        }

        /// <summary>
        /// Gets or sets the UnallocatedDiscountedCalloutCost value
        /// </summary>
        public decimal UnallocatedDiscountedCalloutCost
        {
            get
            {
                return this._UnallocatedDiscountedCalloutCost;
            }
            set
            {
                this._UnallocatedDiscountedCalloutCost = value;
            }
        }

        /// <summary>
        /// Gets or sets the AllocatedDiscountedCalloutCost value
        /// </summary>
        public decimal AllocatedDiscountedCalloutCost
        {
            get
            {
                return this._AllocatedDiscountedCalloutCost;
            }
            set
            {
                this._AllocatedDiscountedCalloutCost = value;
            }
        }

        /// <summary>
        /// Gets or sets the DestinationJobStatusID value
        /// </summary>
        public int DestinationJobStatusID
        {
            get
            {
                return this._DestinationJobStatusID;
            }
            set
            {
                this._DestinationJobStatusID = value;
            }
        }

        /// <summary>
        /// Gets or sets the AutoGenerateJobSheet value
        /// </summary>
        public bool AutoGenerateJobSheet
        {
            get
            {
                return this._AutoGenerateJobSheet;
            }
            set
            {
                this._AutoGenerateJobSheet = value;
            }
        }

        /// <summary>
        /// Gets or sets the Status value
        /// </summary>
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
        /// Gets or sets the UpdatedByID value
        /// </summary>
        public Nullable<int> UpdatedByID
        {
            get
            {
                return this._UpdatedByID;
            }
            set
            {
                this._UpdatedByID = value;
            }
        }

        /// <summary>
        /// Gets or sets the UpdatedDate value
        /// </summary>
        public Nullable<DateTime> UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this._UpdatedDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the WithEffectDate value
        /// </summary>
        public DateTime WithEffectDate
        {
            get
            {
                return this._WithEffectDate;
            }
            set
            {
                this._WithEffectDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the ProcessHeld value
        /// </summary>
        public bool ProcessHeld
        {
            get
            {
                return this._ProcessHeld;
            }
            set
            {
                this._ProcessHeld = value;
            }
        }

        /// <summary>
        /// Gets or sets the MenuEHAJobViewStatus value
        /// </summary>
        public virtual MenuEHAJobViewStatus MenuEHAJobViewStatus
        {
            get
            {
                return this._MenuEHAJobViewStatus;
            }
            set
            {
                this._MenuEHAJobViewStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the MenuEHAWorkType value
        /// </summary>
        public virtual MenuEHAWorkType MenuEHAWorkType
        {
            get
            {
                return this._MenuEHAWorkType;
            }
            set
            {
                this._MenuEHAWorkType = value;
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

        /// <summary>
        /// Gets or sets the Users1 value
        /// </summary>
        public virtual Users Users1
        {
            get
            {
                return this._Users1;
            }
            set
            {
                this._Users1 = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the EHAProductCancellationRuleCompletionCode value
        /// </summary>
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
