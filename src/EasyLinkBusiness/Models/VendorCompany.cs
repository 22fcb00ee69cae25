using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class VendorCompany : EntityBase
    {
        public VendorCompany()
        {
            this.VendorAvailable = new HashSet<VendorAvailable>();
            this.VendorNote = new HashSet<VendorNote>();
            this.VendorJobType = new HashSet<VendorJobType>();
            this.VendorSuburb = new HashSet<VendorSuburb>();
            this.Employees1 = new HashSet<Employees>();
        }
    
        public int ID { get; set; }
        public string VendorID { get; set; }
        public string Name { get; set; }
        public Nullable<int> TradeID { get; set; }
        public Nullable<int> ClassificationID { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public Nullable<int> BuildingTypeID { get; set; }
        public Nullable<bool> RegisteredForGST { get; set; }
        public string ABN { get; set; }
        public string TFN { get; set; }
        public Nullable<decimal> WithholdingTaxPercent { get; set; }
        public bool CommercialTerms { get; set; }
        public Nullable<int> Terms { get; set; }
        public bool LANTEVIASuper { get; set; }
        public bool LANTEVIAWorkCover { get; set; }
        public string FlashNotes { get; set; }
        public bool HideVendor { get; set; }
        public Nullable<bool> PurchasingApproved { get; set; }
        public Nullable<bool> WorkCoverNotMandatory { get; set; }
        public Nullable<bool> BypassCertificateCheck { get; set; }
        public Nullable<bool> BypassOHSCheck { get; set; }
        public Nullable<int> ExternalSystemID { get; set; }
        public Nullable<int> ExternalRecordID { get; set; }
        public Nullable<int> YearsTradingID { get; set; }
        public Nullable<int> InternetLevelID { get; set; }
        public bool AgreeReleaseInformation { get; set; }
        public Nullable<int> JobNumberID { get; set; }
        public Nullable<int> OtherCompanyCompletedID { get; set; }
        public Nullable<int> MaxCapacityBAU { get; set; }
        public Nullable<int> MaxCapacityStorm { get; set; }
        public bool IsKudosMember { get; set; }
        public Nullable<System.DateTime> KudosMembershipPaidTo { get; set; }
        public Nullable<System.DateTime> KudosRegistrationDate { get; set; }
        public Nullable<bool> InternalLANTEVIACompany { get; set; }
        public int Status { get; set; }
        public Nullable<int> InsertedByID { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public string DefaultCostCode { get; set; }
        public System.Guid rowguid { get; set; }
        public string BuildersLicenceNumber { get; set; }
        public string BuildersLicenceContactName { get; set; }
        public string BuildersLicenceCompanyName { get; set; }
        public Nullable<bool> AvailableForAutoAssignment { get; set; }
    
        public virtual Employees Employees { get; set; }
        public virtual HashSet<VendorAvailable> VendorAvailable { get; set; }
        public virtual HashSet<VendorNote> VendorNote { get; set; }
        public virtual HashSet<VendorJobType> VendorJobType { get; set; }
        public virtual HashSet<VendorSuburb> VendorSuburb { get; set; }

        public virtual HashSet<Employees> Employees1 { get; set; }
    }
}
