using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class Company : EntityBase
	{
		public Company()
		{
			this.ClientCompanyHourlyRate = new HashSet<ClientCompanyHourlyRate>();
			this.ClientCompanyInternalCompany = new HashSet<ClientCompanyInternalCompany>();
			this.ClientCompanyJobType = new HashSet<ClientCompanyJobType>();
			this.CompanyLogos = new HashSet<CompanyLogos>();
			this.MenuJobTypeGroup = new HashSet<MenuJobTypeGroup>();
			this.VendorAvailable = new HashSet<VendorAvailable>();
			this.ClientCompany = new HashSet<ClientCompany>();
			this.VendorJobType = new HashSet<VendorJobType>();
			this.VendorSuburb = new HashSet<VendorSuburb>();
		}
	
		public int ID { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public string LetterheadName { get; set; }
		public string GroupName { get; set; }
		public string StreetNumber { get; set; }
		public string StreetName { get; set; }
		public string StreetType { get; set; }
		public string Suburb { get; set; }
		public string State { get; set; }
		public string PostCode { get; set; }
		public string PhoneInt { get; set; }
		public string PhoneStd { get; set; }
		public string Phone { get; set; }
		public string PhoneInternal { get; set; }
		public string FaxInt { get; set; }
		public string FaxStd { get; set; }
		public string Fax { get; set; }
		public string Email { get; set; }
		public string APRemittanceEmail { get; set; }
		public string ARRemittanceEmail { get; set; }
		public string ABN { get; set; }
		public string ACN { get; set; }
		public Nullable<double> Margin1 { get; set; }
		public Nullable<double> Margin2 { get; set; }
		public Nullable<double> Margin3 { get; set; }
		public Nullable<double> ManagementRate { get; set; }
		public Nullable<double> SupervisionRate { get; set; }
		public Nullable<double> LabourRate { get; set; }
		public Nullable<double> NormalTime { get; set; }
		public Nullable<double> TimeAndHalf { get; set; }
		public Nullable<double> DoubleTime { get; set; }
		public Nullable<decimal> CasualChargeOut { get; set; }
		public Nullable<decimal> EstimateMarkUpDefault { get; set; }
		public Nullable<decimal> VariationMarkUpDefault { get; set; }
		public string VariationDefault { get; set; }
		public Nullable<int> InvoiceDays { get; set; }
		public string BankName { get; set; }
		public string BSB { get; set; }
		public string AccountNumber { get; set; }
		public Nullable<decimal> StorageRate { get; set; }
		public bool Status { get; set; }
		public Nullable<int> AddedByID { get; set; }
		public Nullable<System.DateTime> AddedDate { get; set; }
		public Nullable<int> ModifiedByID { get; set; }
		public Nullable<System.DateTime> ModifiedDate { get; set; }
		public Nullable<int> RemovedByID { get; set; }
		public Nullable<System.DateTime> RemovedDate { get; set; }
		public string SMSUsername { get; set; }
		public string SMSPassword { get; set; }
		public string BuildersLicenceNumber { get; set; }
		public Nullable<int> WarehouseJobID { get; set; }
		public string RemittanceAdviceComment1 { get; set; }
		public string RemittanceAdviceComment2 { get; set; }
		public string FilePath { get; set; }
		public Nullable<int> DivisionID { get; set; }
		public Nullable<int> ProductTypeID { get; set; }
		public Nullable<bool> AutoAcceptAuthority { get; set; }
		public Nullable<bool> AutoAcceptQuote { get; set; }
		public Nullable<int> CategoryID { get; set; }
		public string Website { get; set; }
		public Nullable<bool> StormMode { get; set; }
		public Nullable<bool> SubContractorPortal { get; set; }
		public Nullable<decimal> BuyNowBelowQuotePercent { get; set; }
		public Nullable<decimal> BuyNowBelowMCPPercent { get; set; }
		public Nullable<int> MaxWIPDaysKPI { get; set; }
		public Nullable<int> SWMSGroupID { get; set; }
        public Nullable<bool> InvoiceBatching { get; set; }
		public string APRemittanceAccountName { get; set; }
		public string APRemittanceAccountPassword { get; set; }
		public Nullable<int> JobOverValue { get; set; }
		public Nullable<int> JobUnderValue { get; set; }
		public string BuildersLicenceContactName { get; set; }
		public string BuildersLicenceCompanyName { get; set; }
		public string PaymentToAddress { get; set; }
		public string JobNotificationEmail { get; set; }
		public Nullable<bool> SendJobNotification { get; set; }
		public System.Guid rowguid { get; set; }
		public string MMSUsername { get; set; }
		public string MMSPassword { get; set; }
		public Nullable<decimal> Latitude { get; set; }
		public Nullable<decimal> Longitude { get; set; }
		public string CommercialBuildersLicenceNumber { get; set; }
		public string CommercialBuildersLicenceContactName { get; set; }
		public string CommercialBuildersLicenceCompanyName { get; set; }
		public Nullable<int> LANTEVIADivision { get; set; }
		public string APRCTIEmail { get; set; }
		public string TradeManagerEmail { get; set; }
		public string TradeManagerMobile { get; set; }
		public Nullable<bool> RegistrationTriage { get; set; }
		public string RegistrationTriageEmail { get; set; }
		public string PhoneCST { get; set; }
		public string EmailCST { get; set; }
		public Nullable<bool> GoPack { get; set; }
		public int CountryID { get; set; }
		public int AddressCountryID { get; set; }
		public string StreetTypeSuffix { get; set; }
		public bool LANTEVIABrandingCompany { get; set; }
	
		public virtual HashSet<ClientCompanyHourlyRate> ClientCompanyHourlyRate { get; set; }
		public virtual HashSet<ClientCompanyInternalCompany> ClientCompanyInternalCompany { get; set; }
		public virtual HashSet<ClientCompanyJobType> ClientCompanyJobType { get; set; }
		public virtual Employees Employees { get; set; }
		public virtual Employees Employees1 { get; set; }
		public virtual HashSet<CompanyLogos> CompanyLogos { get; set; }
		public virtual HashSet<MenuJobTypeGroup> MenuJobTypeGroup { get; set; }
		public virtual HashSet<VendorAvailable> VendorAvailable { get; set; }
		public virtual HashSet<ClientCompany> ClientCompany { get; set; }
		public virtual HashSet<VendorJobType> VendorJobType { get; set; }
		public virtual HashSet<VendorSuburb> VendorSuburb { get; set; }
		public virtual MenuCountry MenuCountry { get; set; }
		public virtual MenuCountry MenuCountry1 { get; set; }
    }
}
