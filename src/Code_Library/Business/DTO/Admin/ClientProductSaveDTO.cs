using System;
using System.Diagnostics;

using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DTO.Admin.ClientProduct
{
    public class ClientProductSaveDTO : IParseToBaseJSON
    {
        //mandatory
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int _ClientCompanyID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int _ClientProductTypeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int? _ClientProductID;                          //Only REQUIRED on update
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ExternalID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ProductCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        decimal? _SalesPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        decimal? _CostPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int? _JobTypeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int? _WorkTypeID;

        //optional
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _ZeroPriceJob;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int? _JobTypeGroupID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int? _HomeScheduledPriceTypeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        decimal? _CertificatePriceRule;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        decimal? _EstimatedDuration;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Instructions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Inclusions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Exclusions;

        //internal use
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidProductType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidClientCompany;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidProductCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidCost;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _ProductNotFound;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidJobTypeGroup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidJobType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidWorkType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidExternalID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _DuplicateExternalID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _InvalidHomeScheduledPriceType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _TooLongExternalID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _TooLongProductCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        MenuEHAClientProduct _ClientProductEntity;      //on output only - returns newly created client product id
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool _NullReference;

        #region "Public Members"

        public ClientProductSaveDTO()
        {
            
        }

        public int ClientCompanyID
        {
            get
            {
                return _ClientCompanyID;
            }

            set
            {
                _ClientCompanyID = value;
            }
        }

        public int ClientProductTypeID
        {
            get
            {
                return _ClientProductTypeID;
            }

            set
            {
                _ClientProductTypeID = value;
            }
        }

        public int? ClientProductID
        {
            get
            {
                return _ClientProductID;
            }

            set
            {
                _ClientProductID = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return _ExternalID;
            }

            set
            {
                _ExternalID = value;
            }
        }

        public string ProductCode
        {
            get
            {
                return _ProductCode;
            }

            set
            {
                _ProductCode = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                _Description = value;
            }
        }

        public decimal? SalesPrice
        {
            get
            {
                return _SalesPrice;
            }

            set
            {
                _SalesPrice = value;
            }
        }

        public decimal? CostPrice
        {
            get
            {
                return _CostPrice;
            }

            set
            {
                _CostPrice = value;
            }
        }

        public int? JobTypeID
        {
            get
            {
                return _JobTypeID;
            }

            set
            {
                _JobTypeID = value;
            }
        }

        public int? WorkTypeID
        {
            get
            {
                return _WorkTypeID;
            }

            set
            {
                _WorkTypeID = value;
            }
        }

        public bool Status
        {
            get
            {
                return _Status;
            }

            set
            {
                _Status = value;
            }
        }

        public bool ZeroPriceJob
        {
            get
            {
                return _ZeroPriceJob;
            }

            set
            {
                _ZeroPriceJob = value;
            }
        }

        public int? JobTypeGroupID
        {
            get
            {
                return _JobTypeGroupID;
            }

            set
            {
                _JobTypeGroupID = value;
            }
        }

        public int? HomeScheduledPriceTypeID
        {
            get
            {
                return _HomeScheduledPriceTypeID;
            }

            set
            {
                _HomeScheduledPriceTypeID = value;
            }
        }

        public decimal? CertificatePriceRule
        {
            get
            {
                return _CertificatePriceRule;
            }

            set
            {
                _CertificatePriceRule = value;
            }
        }

        public decimal? EstimatedDuration
        {
            get
            {
                return _EstimatedDuration;
            }

            set
            {
                _EstimatedDuration = value;
            }
        }

        public string Instructions
        {
            get
            {
                return _Instructions;
            }

            set
            {
                _Instructions = value;
            }
        }

        public string Inclusions
        {
            get
            {
                return _Inclusions;
            }

            set
            {
                _Inclusions = value;
            }
        }

        public string Exclusions
        {
            get
            {
                return _Exclusions;
            }

            set
            {
                _Exclusions = value;
            }
        }

        #endregion

        #region "Business Layer Access"

        protected internal bool ValidationStatus
        {
            get 
            {
                return ((!NullReference) && (!InvalidProductType) && (!InvalidClientCompany) && (!InvalidProductCode) && (!InvalidCost) && (!InvalidPrice) && (!ProductNotFound) && 
                        (!InvalidJobTypeGroup) && (!InvalidJobType) && (!InvalidWorkType) && (!InvalidExternalID) && (!DuplicateExternalID) && (!InvalidHomeScheduledPriceType) && (!TooLongExternalID) && (!TooLongProductCode));
            }
        }

        protected internal bool InvalidProductType
        {
            get
            {
                return _InvalidProductType;
            }

            set
            {
                _InvalidProductType = value;
            }
        }

        protected internal bool InvalidClientCompany
        {
            get
            {
                return _InvalidClientCompany;
            }

            set
            {
                _InvalidClientCompany = value;
            }
        }

        protected internal bool InvalidProductCode
        {
            get
            {
                return _InvalidProductCode;
            }

            set
            {
                _InvalidProductCode = value;
            }
        }

        protected internal bool InvalidCost
        {
            get
            {
                return _InvalidCost;
            }

            set
            {
                _InvalidCost = value;
            }
        }

        protected internal bool InvalidPrice
        {
            get
            {
                return _InvalidPrice;
            }

            set
            {
                _InvalidPrice = value;
            }
        }

        protected internal bool ProductNotFound
        {
            get
            {
                return _ProductNotFound;
            }

            set
            {
                _ProductNotFound = value;
            }
        }

        protected internal bool InvalidJobTypeGroup
        {
            get
            {
                return _InvalidJobTypeGroup;
            }

            set
            {
                _InvalidJobTypeGroup = value;
            }
        }

        protected internal bool InvalidJobType
        {
            get
            {
                return _InvalidJobType;
            }

            set
            {
                _InvalidJobType = value;
            }
        }

        protected internal bool InvalidWorkType
        {
            get
            {
                return _InvalidWorkType;
            }

            set
            {
                _InvalidWorkType = value;
            }
        }

        protected internal bool InvalidExternalID
        {
            get
            {
                return _InvalidExternalID;
            }

            set
            {
                _InvalidExternalID = value;
            }
        }

        protected internal bool DuplicateExternalID
        {
            get
            {
                return _DuplicateExternalID;
            }

            set
            {
                _DuplicateExternalID = value;
            }
        }

        protected internal bool InvalidHomeScheduledPriceType
        {
            get
            {
                return _InvalidHomeScheduledPriceType;
            }

            set
            {
                _InvalidHomeScheduledPriceType = value;
            }
        }

        protected internal bool TooLongExternalID
        {
            get
            {
                return _TooLongExternalID;
            }

            set
            {
                _TooLongExternalID = value;
            }
        }

        protected internal bool TooLongProductCode
        {
            get
            {
                return _TooLongProductCode;
            }

            set
            {
                _TooLongProductCode = value;
            }
        }

        protected internal MenuEHAClientProduct ClientProductEntity
        {
            get
            {
                return _ClientProductEntity;
            }

            set
            {
                _ClientProductEntity = value;
            }
        }

        bool NullReference
        {
            get
            {
                return _NullReference;
            }

            set
            {
                _NullReference = value;
            }
        }

        public static ClientProductSaveDTO BuildForNullReference()
        {
            ClientProductSaveDTO bDTO = new ClientProductSaveDTO();
            return bDTO.CreateForNullReference();
        }

        #endregion

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON bJSON = new DataTransferBaseJSON();

            //check for validation errors first
            bJSON.Status = ValidationStatus;
            if (!bJSON.Status)
            {
                if (NullReference) bJSON.ErrorMessages.Add("valSaveFatal", "Client PRoduct Save Object was null");
                if (InvalidProductType) bJSON.ErrorMessages.Add("valNoClientProductTypeID", "");
                if (InvalidClientCompany) bJSON.ErrorMessages.Add("valNoClientCompanyID", "");
                if (InvalidProductCode) bJSON.ErrorMessages.Add("valProductCode", "");
                if (InvalidCost) bJSON.ErrorMessages.Add("valMissingCostPrice", "");
                if (InvalidPrice) bJSON.ErrorMessages.Add("valMissingSalesPrice", "");
                if (ProductNotFound) bJSON.ErrorMessages.Add("valNotFoundFatal", "");
                if (InvalidJobTypeGroup) bJSON.ErrorMessages.Add("valJobTypeGroup", "");
                if (InvalidJobType) bJSON.ErrorMessages.Add("valJobType", "");
                if (InvalidWorkType) bJSON.ErrorMessages.Add("valWorkType", "");
                if (InvalidExternalID) bJSON.ErrorMessages.Add("valExternalID", "");
                if (DuplicateExternalID) bJSON.ErrorMessages.Add("valDupeExternalID", "");
                if (InvalidHomeScheduledPriceType) bJSON.ErrorMessages.Add("valHomeScheduledPriceType", "");
                if (TooLongExternalID) bJSON.ErrorMessages.Add("valTooLongExternalID", "");
                if (TooLongProductCode) bJSON.ErrorMessages.Add("valTooLongProductCode", "");
            }
            
            //check entity
            if (bJSON.Status)
            {
                if (this.ClientProductEntity == null)
                {
                    bJSON.Status = false;
                    bJSON.ErrorMessages.Add("valSaveFatal", "No Client Product entity available when serialising output");
                }
                else
                {
                    bJSON.Data.Add("ClientProductID", this.ClientProductEntity.ID);
                }
            }

            return bJSON;
        }

        protected internal void ResetValidationState()
        {
            InvalidProductType = false;
            InvalidClientCompany = false;
            InvalidProductCode = false;
            InvalidCost = false;
            InvalidPrice = false;
            ProductNotFound = false;
            InvalidJobTypeGroup = false;
            InvalidJobType = false;
            InvalidWorkType = false;
            InvalidExternalID = false;
            DuplicateExternalID = false;
            InvalidHomeScheduledPriceType = false;
            TooLongExternalID = false;
            TooLongProductCode = false;
        }

        #region "Private worker functions"

        ClientProductSaveDTO CreateForNullReference()
        {
            this.NullReference = true;
            return this;
        }

        #endregion
    }
}
