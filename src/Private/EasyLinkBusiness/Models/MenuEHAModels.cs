namespace EasyLinkBusiness.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MenuEHAClientProduct : UOWPatternLib.EntityBase
    {
        private int _ID;
        private int _ClientCompanyID;
        private string _ExternalID;
        private string _ProductCode;
        private string _Description;
        private decimal _SalesPrice;
        private decimal _ContractorCost;
        private Nullable<int> _JobTypeID;
        private Nullable<int> _WorkTypeID;
        private bool _Status;
        private int _InsertedByID;
        private System.DateTime _InsertedDate;
        private bool _ZeroPriceJob;
        private Nullable<int> _JobTypeGroupID;
        private int _ClientProductTypeID;
        private string _Inclusions;
        private string _Exclusions;
        private string _Instructions;
        private Nullable<int> _HomeScheduledPriceTypeID;
        private Nullable<decimal> _CertificatePriceRule;
        private Nullable<decimal> _EstimatedDuration;
        private HashSet<EHAJobQuoteItem> _EHAJobQuoteItem;
		private MenuEHAJobType _MenuEHAJobType;
		private Users _Users;
		private HashSet<EHAJobIncidentProduct> _EHAJobIncidentProduct;
		private HashSet<MenuDALDEFENProductTriageFeeConfig> _MenuEHAProductTriageFeeConfig;
		private MenuEHAWorkType _MenuEHAWorkType;
		private HashSet<EHAJobPartsList> _EHAJobPartsList;
		private MenuEHAClientProductType _MenuEHAClientProductType;
		private MenuEHAHomeScheduledPriceType _MenuEHAHomeScheduledPriceType;

        public MenuEHAClientProduct()
        {
            this.EHAJobQuoteItem = new HashSet<EHAJobQuoteItem>();
            this.EHAJobIncidentProduct = new HashSet<EHAJobIncidentProduct>();
            this.MenuDALDEFENProductTriageFeeConfig = new HashSet<MenuDALDEFENProductTriageFeeConfig>();
            this.EHAJobPartsList = new HashSet<EHAJobPartsList>();
        }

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

        public string ExternalID
        {
            get { return _ExternalID; }
            set { _ExternalID = value; }
        }

        public string ProductCode
        {
            get { return _ProductCode; }
            set { _ProductCode = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public decimal SalesPrice
        {
            get { return _SalesPrice; }
            set { _SalesPrice = value; }
        }

        public decimal ContractorCost
        {
            get { return _ContractorCost; }
            set { _ContractorCost = value; }
        }

        public Nullable<int> JobTypeID
        {
            get { return _JobTypeID; }
            set { _JobTypeID = value; }
        }

        public Nullable<int> WorkTypeID
        {
            get { return _WorkTypeID; }
            set { _WorkTypeID = value; }
        }

        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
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

        public bool ZeroPriceJob
        {
            get { return _ZeroPriceJob; }
            set { _ZeroPriceJob = value; }
        }

        public Nullable<int> JobTypeGroupID
        {
            get { return _JobTypeGroupID; }
            set { _JobTypeGroupID = value; }
        }

        public int ClientProductTypeID
        {
            get { return _ClientProductTypeID; }
            set { _ClientProductTypeID = value; }
        }

        public string Inclusions
        {
            get { return _Inclusions; }
            set { _Inclusions = value; }
        }

        public string Exclusions
        {
            get { return _Exclusions; }
            set { _Exclusions = value; }
        }

        public string Instructions
        {
            get { return _Instructions; }
            set { _Instructions = value; }
        }

        public Nullable<int> HomeScheduledPriceTypeID
        {
            get { return _HomeScheduledPriceTypeID; }
            set { _HomeScheduledPriceTypeID = value; }
        }

        public Nullable<decimal> CertificatePriceRule
        {
            get { return _CertificatePriceRule; }
            set { _CertificatePriceRule = value; }
        }

        public Nullable<decimal> EstimatedDuration
        {
            get { return _EstimatedDuration; }
            set { _EstimatedDuration = value; }
        }

        public virtual HashSet<EHAJobQuoteItem> EHAJobQuoteItem
        {
            get { return _EHAJobQuoteItem; }
            set { _EHAJobQuoteItem = value; }
        }

        public virtual MenuEHAJobType MenuEHAJobType
        {
            get { return _MenuEHAJobType; }
            set { _MenuEHAJobType = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual HashSet<EHAJobIncidentProduct> EHAJobIncidentProduct
        {
            get { return _EHAJobIncidentProduct; }
            set { _EHAJobIncidentProduct = value; }
        }

        public virtual HashSet<MenuDALDEFENProductTriageFeeConfig> MenuDALDEFENProductTriageFeeConfig
        {
            get { return _MenuEHAProductTriageFeeConfig; }
            set { _MenuEHAProductTriageFeeConfig = value; }
        }

        public virtual MenuEHAWorkType MenuEHAWorkType
        {
            get { return _MenuEHAWorkType; }
            set { _MenuEHAWorkType = value; }
        }

        public virtual HashSet<EHAJobPartsList> EHAJobPartsList
        {
            get { return _EHAJobPartsList; }
            set { _EHAJobPartsList = value; }
        }

        public virtual MenuEHAClientProductType MenuEHAClientProductType
        {
            get { return _MenuEHAClientProductType; }
            set { _MenuEHAClientProductType = value; }
        }

        public virtual MenuEHAHomeScheduledPriceType MenuEHAHomeScheduledPriceType
        {
            get { return _MenuEHAHomeScheduledPriceType; }
            set { _MenuEHAHomeScheduledPriceType = value; }
        }
    }
}
