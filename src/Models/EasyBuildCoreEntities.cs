namespace EasyLinkBusiness.Models
{
    public class EasyBuildCoreEntities : System.Data.Entity.DbContext
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientCompanyFee> _ClientCompanyFee;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientCompanyHourlyRate> _ClientCompanyHourlyRate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientCompanyJobType> _ClientCompanyJobType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientContact> _ClientContact;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientOffice> _ClientOffice;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<Defaults> _Defaults;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<Employees> _Employees;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuApplication> _MenuApplication;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuCountryState> _MenuCountryState;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuCountryStateCitySuburb> _MenuCountryStateCitySuburb;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuFeeType> _MenuFeeType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuJobTypeGroup> _MenuJobTypeGroup;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuReferralSource> _MenuReferralSource;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuSalutation> _MenuSalutation;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuStreetType> _MenuStreetType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<SingleUseLoginTokens> _SingleUseLoginTokens;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<VendorAvailable> _VendorAvailable;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientCompanyInternalCompany> _ClientCompanyInternalCompany;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<VendorCompany> _VendorCompany;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuZone> _MenuZone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<VendorNote> _VendorNote;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<Company> _Company;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<CompanyLogos> _CompanyLogos;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientCompany> _ClientCompany;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<PaymentGatewayTransaction> _PaymentGatewayTransaction;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<ClientOfficeAddress> _ClientOfficeAddress;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<PublicHoliday> _PublicHoliday;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MenuCountry> _MenuCountry;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<VendorJobType> _VendorJobType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<VendorSuburb> _VendorSuburb;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Data.Entity.DbSet<MultipleUseAccessTokens> _MultipleUseAccessTokens;
        public EasyBuildCoreEntities() : 
                base(EasyLinkBusiness.DataAccess.UnitOfWorkMC.EasyBuildCoreEFConn)
        {
        }
        public EasyBuildCoreEntities(string efConnectionString) : 
                base(efConnectionString)
        {
        }
        protected override void OnModelCreating(System.Data.Entity.DbModelBuilder modelBuilder)
        {
            throw new System.Data.Entity.Infrastructure.UnintentionalCodeFirstException();
        }
        public virtual System.Data.Entity.DbSet<ClientCompanyFee> ClientCompanyFee {
            get {
                return this._ClientCompanyFee;
            }
            set {
                this._ClientCompanyFee = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<ClientCompanyHourlyRate> ClientCompanyHourlyRate {
            get {
                return this._ClientCompanyHourlyRate;
            }
            set {
                this._ClientCompanyHourlyRate = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<ClientCompanyJobType> ClientCompanyJobType {
            get {
                return this._ClientCompanyJobType;
            }
            set {
                this._ClientCompanyJobType = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<ClientContact> ClientContact {
            get {
                return this._ClientContact;
            }
            set {
                this._ClientContact = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<ClientOffice> ClientOffice {
            get {
                return this._ClientOffice;
            }
            set {
                this._ClientOffice = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<Defaults> Defaults {
            get {
                return this._Defaults;
            }
            set {
                this._Defaults = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<Employees> Employees {
            get {
                return this._Employees;
            }
            set {
                this._Employees = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuApplication> MenuApplication {
            get {
                return this._MenuApplication;
            }
            set {
                this._MenuApplication = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuCountryState> MenuCountryState {
            get {
                return this._MenuCountryState;
            }
            set {
                this._MenuCountryState = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuCountryStateCitySuburb> MenuCountryStateCitySuburb {
            get {
                return this._MenuCountryStateCitySuburb;
            }
            set {
                this._MenuCountryStateCitySuburb = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuFeeType> MenuFeeType {
            get {
                return this._MenuFeeType;
            }
            set {
                this._MenuFeeType = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuJobTypeGroup> MenuJobTypeGroup {
            get {
                return this._MenuJobTypeGroup;
            }
            set {
                this._MenuJobTypeGroup = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuReferralSource> MenuReferralSource {
            get {
                return this._MenuReferralSource;
            }
            set {
                this._MenuReferralSource = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuSalutation> MenuSalutation {
            get {
                return this._MenuSalutation;
            }
            set {
                this._MenuSalutation = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuStreetType> MenuStreetType {
            get {
                return this._MenuStreetType;
            }
            set {
                this._MenuStreetType = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<SingleUseLoginTokens> SingleUseLoginTokens {
            get {
                return this._SingleUseLoginTokens;
            }
            set {
                this._SingleUseLoginTokens = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<VendorAvailable> VendorAvailable {
            get {
                return this._VendorAvailable;
            }
            set {
                this._VendorAvailable = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<ClientCompanyInternalCompany> ClientCompanyInternalCompany {
            get {
                return this._ClientCompanyInternalCompany;
            }
            set {
                this._ClientCompanyInternalCompany = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<VendorCompany> VendorCompany {
            get {
                return this._VendorCompany;
            }
            set {
                this._VendorCompany = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuZone> MenuZone {
            get {
                return this._MenuZone;
            }
            set {
                this._MenuZone = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<VendorNote> VendorNote {
            get {
                return this._VendorNote;
            }
            set {
                this._VendorNote = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<Company> Company {
            get {
                return this._Company;
            }
            set {
                this._Company = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<CompanyLogos> CompanyLogos {
            get {
                return this._CompanyLogos;
            }
            set {
                this._CompanyLogos = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<ClientCompany> ClientCompany {
            get {
                return this._ClientCompany;
            }
            set {
                this._ClientCompany = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<PaymentGatewayTransaction> PaymentGatewayTransaction {
            get {
                return this._PaymentGatewayTransaction;
            }
            set {
                this._PaymentGatewayTransaction = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<ClientOfficeAddress> ClientOfficeAddress {
            get {
                return this._ClientOfficeAddress;
            }
            set {
                this._ClientOfficeAddress = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<PublicHoliday> PublicHoliday {
            get {
                return this._PublicHoliday;
            }
            set {
                this._PublicHoliday = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MenuCountry> MenuCountry {
            get {
                return this._MenuCountry;
            }
            set {
                this._MenuCountry = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<VendorJobType> VendorJobType {
            get {
                return this._VendorJobType;
            }
            set {
                this._VendorJobType = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<VendorSuburb> VendorSuburb {
            get {
                return this._VendorSuburb;
            }
            set {
                this._VendorSuburb = value;
            }
        }

        
        public virtual System.Data.Entity.DbSet<MultipleUseAccessTokens> MultipleUseAccessTokens {
            get {
                return this._MultipleUseAccessTokens;
            }
            set {
                this._MultipleUseAccessTokens = value;
            }
        }
    }
}
