namespace EasyLinkBusiness.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;

    public class EasyLinkEntities : DbContext
    {
        public EasyLinkEntities()
            : base(EasyLinkBusiness.DataAccess.UnitOfWorkMC.EasyLinkEFConn)
        {
        }

        public EasyLinkEntities(string efConnectionString)
            : base(efConnectionString)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<EHAClientCompanyWorkTypeMap> EHAClientCompanyWorkTypeMap { get; set; }
        public virtual DbSet<EHAErrorLog> EHAErrorLog { get; set; }
        public virtual DbSet<EHAJobFeedback> EHAJobFeedback { get; set; }
        public virtual DbSet<EHAJobFeedbackStatus> EHAJobFeedbackStatus { get; set; }
        public virtual DbSet<EHAJobInvoice> EHAJobInvoice { get; set; }
        public virtual DbSet<EHAJobViewScheduled> EHAJobViewScheduled { get; set; }
        public virtual DbSet<EHARelatedJobs> EHARelatedJobs { get; set; }
        public virtual DbSet<EHAScriptLauncher> EHAScriptLauncher { get; set; }
        public virtual DbSet<EHAScriptWorkflow> EHAScriptWorkflow { get; set; }
        public virtual DbSet<MenuEHAClientProduct> MenuEHAClientProduct { get; set; }
        public virtual DbSet<MenuEHAJobFeedbackCategory> MenuEHAJobFeedbackCategory { get; set; }
        public virtual DbSet<MenuEHAJobFeedbackSeverity> MenuEHAJobFeedbackSeverity { get; set; }
        public virtual DbSet<MenuEHAJobFeedbackStatus> MenuEHAJobFeedbackStatus { get; set; }
        public virtual DbSet<MenuEHAJobFeedbackType> MenuEHAJobFeedbackType { get; set; }
        public virtual DbSet<MenuEHAJobViewStatus> MenuEHAJobViewStatus { get; set; }
        public virtual DbSet<MenuEHAPaymentType> MenuEHAPaymentType { get; set; }
        public virtual DbSet<Users> Users { get; set; }
        public virtual DbSet<EHAJobViewStatus> EHAJobViewStatus { get; set; }
        public virtual DbSet<EHAJobViewNote> EHAJobViewNote { get; set; }
        public virtual DbSet<MenuEHAJobType> MenuEHAJobType { get; set; }
        public virtual DbSet<EHAToken> EHAToken { get; set; }
        public virtual DbSet<EHAUserPermission> EHAUserPermission { get; set; }
        public virtual DbSet<EHAJobViewInvoice> EHAJobViewInvoice { get; set; }
        public virtual DbSet<vw_DALDEFEN_EBJobDetails> vw_DALDEFEN_EBJobDetails { get; set; }
        public virtual DbSet<EHAJobQuoteHeader> EHAJobQuoteHeader { get; set; }
        public virtual DbSet<EHAJobQuoteItem> EHAJobQuoteItem { get; set; }
        public virtual DbSet<MenuDALDEFENQuoteItemType> MenuDALDEFENQuoteItemType { get; set; }
        public virtual DbSet<MenuEHAJobNoteType> MenuEHAJobNoteType { get; set; }
        public virtual DbSet<EHAUserAPI> EHAUserAPI { get; set; }
        public virtual DbSet<MenuEHAUserPermissionDetail> MenuEHAUserPermissionDetail { get; set; }
        public virtual DbSet<MenuEHAUserPermissionHeader> MenuEHAUserPermissionHeader { get; set; }
        public virtual DbSet<MenuEHAUserPermissionHeaderType> MenuEHAUserPermissionHeaderType { get; set; }
        public virtual DbSet<MenuEHAAttachmentType> MenuEHAAttachmentType { get; set; }
        public virtual DbSet<MenuEHAJobSource> MenuEHAJobSource { get; set; }
        public virtual DbSet<MenuEHAKPI> MenuEHAKPI { get; set; }
        public virtual DbSet<EHAJobCompletionCode> EHAJobCompletionCode { get; set; }
        public virtual DbSet<EHAJobCommunicationQueue> EHAJobCommunicationQueue { get; set; }
        public virtual DbSet<EHAJobIncidentProduct> EHAJobIncidentProduct { get; set; }
        public virtual DbSet<MenuEHACommunicationTask> MenuEHACommunicationTask { get; set; }
        public virtual DbSet<vw_DALDEFENMenuJobTypeGroup> vw_DALDEFENMenuJobTypeGroup { get; set; }
        public virtual DbSet<MenuEHALostReason> MenuEHALostReason { get; set; }
        public virtual DbSet<MenuEHAJobEvent> MenuEHAJobEvent { get; set; }
        public virtual DbSet<MenuDALDEFENProductTriageFeeConfig> MenuDALDEFENProductTriageFeeConfig { get; set; }
        public virtual DbSet<MenuEHAEvent> MenuEHAEvent { get; set; }
        public virtual DbSet<EHAProductMessageConfig> EHAProductMessageConfig { get; set; }
        public virtual DbSet<EHAMessageTemplate> EHAMessageTemplate { get; set; }
        public virtual DbSet<MenuEHAMessageTemplateContactPreference> MenuEHAMessageTemplateContactPreference { get; set; }
        public virtual DbSet<MenuEHAMessageTemplateContactType> MenuEHAMessageTemplateContactType { get; set; }
        public virtual DbSet<MenuEHAMessageType> MenuEHAMessageType { get; set; }
        public virtual DbSet<vw_EHAClientCompany> vw_EHAClientCompany { get; set; }
        public virtual DbSet<EHAInvoiceRule> EHAInvoiceRule { get; set; }
        public virtual DbSet<EHANetworkLog> EHANetworkLog { get; set; }
        public virtual DbSet<EHAVendorConfiguration> EHAVendorConfiguration { get; set; }
        public virtual DbSet<EHAZoneETA> EHAZoneETA { get; set; }
        public virtual DbSet<EHAInterestingThingsLog> EHAInterestingThingsLog { get; set; }
        public virtual DbSet<EHASystemTask> EHASystemTask { get; set; }
        public virtual DbSet<EHACompletionClientCompany> EHACompletionClientCompany { get; set; }
        public virtual DbSet<MenuEHAWorkType> MenuEHAWorkType { get; set; }
        public virtual DbSet<EHAJobPartsList> EHAJobPartsList { get; set; }
        public virtual DbSet<EHAJobTechnicianSignature> EHAJobTechnicianSignature { get; set; }
        public virtual DbSet<EHASubscriptionUser> EHASubscriptionUser { get; set; }
        public virtual DbSet<EHASystemHealth> EHASystemHealth { get; set; }
        public virtual DbSet<MenuDALDEFENSubscription> MenuDALDEFENSubscription { get; set; }
        public virtual DbSet<MenuDALDEFENSystemHealthStatus> MenuDALDEFENSystemHealthStatus { get; set; }
        public virtual DbSet<EHAProductCancellationRule> EHAProductCancellationRule { get; set; }
        public virtual DbSet<EHAProductCancellationRuleCompletionCode> EHAProductCancellationRuleCompletionCode { get; set; }
        public virtual DbSet<MenuEHAMenuHeader> MenuEHAMenuHeader { get; set; }
        public virtual DbSet<MenuEHAMenuItem> MenuEHAMenuItem { get; set; }
        public virtual DbSet<EHAUserPermissionHistory> EHAUserPermissionHistory { get; set; }
        public virtual DbSet<EHASuburbCategory> EHASuburbCategory { get; set; }
        public virtual DbSet<MenuDALDEFENSuburbCategoryType> MenuDALDEFENSuburbCategoryType { get; set; }
        public virtual DbSet<vw_DALDEFENSuburbByMasterSuburb> vw_DALDEFENSuburbByMasterSuburb { get; set; }
        public virtual DbSet<EHASuburb> EHASuburb { get; set; }
        public virtual DbSet<MenuEHAAllocationWorkbookStatus> MenuEHAAllocationWorkbookStatus { get; set; }
        public virtual DbSet<vw_DALDEFENClientCompanyJobTypeGroup> vw_DALDEFENClientCompanyJobTypeGroup { get; set; }
        public virtual DbSet<vw_DALDEFENVendorSuburbJobTypeGroup> vw_DALDEFENVendorSuburbJobTypeGroup { get; set; }
        public virtual DbSet<EHAAllocationWorkbook> EHAAllocationWorkbook { get; set; }
        public virtual DbSet<EHATradeJobTypeGroup> EHATradeJobTypeGroup { get; set; }
        public virtual DbSet<MenuEHATrade> MenuEHATrade { get; set; }
        public virtual DbSet<EHAJobViewSignature> EHAJobViewSignature { get; set; }
        public virtual DbSet<MenuDALDEFENRecommendation> MenuDALDEFENRecommendation { get; set; }
        public virtual DbSet<EHAVendorUser> EHAVendorUser { get; set; }
        public virtual DbSet<EHANoteStore> EHANoteStore { get; set; }
        public virtual DbSet<vw_EHAJobDataRACVWIP> vw_EHAJobDataRACVWIP { get; set; }
        public virtual DbSet<vw_EHAActiveFeedback> vw_EHAActiveFeedback { get; set; }
        public virtual DbSet<MenuEHACommunicationTaskHandler> MenuEHACommunicationTaskHandler { get; set; }
        public virtual DbSet<EHAJobTracking> EHAJobTracking { get; set; }
        public virtual DbSet<MenuEHAJobTrackingType> MenuEHAJobTrackingType { get; set; }
        public virtual DbSet<vw_DALDEFENUserTechnicianAllocation> vw_DALDEFENUserTechnicianAllocation { get; set; }
        public virtual DbSet<vw_DALDEFENVendorAllocation> vw_DALDEFENVendorAllocation { get; set; }
        public virtual DbSet<vw_EHACountry> vw_EHACountry { get; set; }
        public virtual DbSet<vw_EHAJobExport> vw_EHAJobExport { get; set; }
        public virtual DbSet<MenuEHACommunicationTaskDistributionType> MenuEHACommunicationTaskDistributionType { get; set; }
        public virtual DbSet<EHAJobView> EHAJobView { get; set; }
        public virtual DbSet<EHAProductMessageConfigJobType> EHAProductMessageConfigJobType { get; set; }
        public virtual DbSet<vw_EHASMSCredentials> vw_EHASMSCredentials { get; set; }
        public virtual DbSet<vw_DALDEFENJobSMSData> vw_DALDEFENJobSMSData { get; set; }
        public virtual DbSet<EHASearchOverride> EHASearchOverride { get; set; }
        public virtual DbSet<MenuDALDEFENSearchOverrideType> MenuDALDEFENSearchOverrideType { get; set; }
        public virtual DbSet<EHATimeslot> EHATimeslot { get; set; }
        public virtual DbSet<MenuEHAClientProductType> MenuEHAClientProductType { get; set; }
        public virtual DbSet<MenuEHAHomeScheduledPriceType> MenuEHAHomeScheduledPriceType { get; set; }
        public virtual DbSet<MenuEHAJobRelationshipType> MenuEHAJobRelationshipType { get; set; }
        public virtual DbSet<vw_EHAClientProduct> vw_EHAClientProduct { get; set; }
        public virtual DbSet<vw_EHAHomeScheduledExport> vw_EHAHomeScheduledExport { get; set; }
        public virtual DbSet<MenuEHACountry> MenuEHACountry { get; set; }
        public virtual DbSet<vw_DALDEFENMasterSuburb> vw_DALDEFENMasterSuburb { get; set; }
        public virtual DbSet<EHAMSDALocation> EHAMSDALocation { get; set; }
        public virtual DbSet<EHAMSDAPermissionStatus> EHAMSDAPermissionStatus { get; set; }
    }
}
