namespace EasyLinkBusiness.CRMData
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class EasyBuildClientEntities : DbContext
    {
        public EasyBuildClientEntities()
            : base(EasyLinkBusiness.DataAccess.UnitOfWorkMC.EasyBuildClientEFConn)
        {
        }
    
        public EasyBuildClientEntities(string efConnectionString)
            : base(efConnectionString)
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<ApplicationSetting> ApplicationSetting { get; set; }
        public virtual DbSet<ClientCompanySuburb> ClientCompanySuburb { get; set; }
        public virtual DbSet<ClientCompanyUser> ClientCompanyUser { get; set; }
        public virtual DbSet<ClientCompanyUserSession> ClientCompanyUserSession { get; set; }
        public virtual DbSet<MemberAudit> MemberAudit { get; set; }
        public virtual DbSet<MemberCall> MemberCall { get; set; }
        public virtual DbSet<MemberJob> MemberJob { get; set; }
        public virtual DbSet<MemberNote> MemberNote { get; set; }
        public virtual DbSet<MemberPayment> MemberPayment { get; set; }
        public virtual DbSet<MemberRenewal> MemberRenewal { get; set; }
        public virtual DbSet<MemberSession> MemberSession { get; set; }
        public virtual DbSet<MemberTransfer> MemberTransfer { get; set; }
        public virtual DbSet<MenuMemberSource> MenuMemberSource { get; set; }
        public virtual DbSet<MenuPaymentType> MenuPaymentType { get; set; }
        public virtual DbSet<MenuSessionFields> MenuSessionFields { get; set; }
        public virtual DbSet<Session> Session { get; set; }
        public virtual DbSet<SessionStep> SessionStep { get; set; }
        public virtual DbSet<TransferAction> TransferAction { get; set; }
        public virtual DbSet<TransferItems> TransferItems { get; set; }
        public virtual DbSet<vw_EHAUsers> vw_EHAUsers { get; set; }
        public virtual DbSet<MenuClientMembershipStatus> MenuClientMembershipStatus { get; set; }
        public virtual DbSet<MenuContactMethod> MenuContactMethod { get; set; }
        public virtual DbSet<MenuMemberKPI> MenuMemberKPI { get; set; }
        public virtual DbSet<MenuMemberKPIMode> MenuMemberKPIMode { get; set; }
        public virtual DbSet<vw_SessionTypes> vw_SessionTypes { get; set; }
        public virtual DbSet<MenuClientSubscriptionProduct> MenuClientSubscriptionProduct { get; set; }
        public virtual DbSet<MenuMemberBillingAddressType> MenuMemberBillingAddressType { get; set; }
        public virtual DbSet<MenuAddressOccupanceType> MenuAddressOccupanceType { get; set; }
        public virtual DbSet<MemberProduct> MemberProduct { get; set; }
        public virtual DbSet<vw_SYNOTIA_MembersBackwardsCompat> vw_SYNOTIA_MembersBackwardsCompat { get; set; }
        public virtual DbSet<MemberAddress> MemberAddress { get; set; }
        public virtual DbSet<DiscountVoucherCode> DiscountVoucherCode { get; set; }
        public virtual DbSet<MenuDiscountType> MenuDiscountType { get; set; }
        public virtual DbSet<ErrorLog> ErrorLog { get; set; }
        public virtual DbSet<vw_MemberAddressSearch> vw_MemberAddressSearch { get; set; }
        public virtual DbSet<MemberBillingAddress> MemberBillingAddress { get; set; }
        public virtual DbSet<JobTypeGroupClientProduct> JobTypeGroupClientProduct { get; set; }
        public virtual DbSet<ProductManager> ProductManager { get; set; }
        public virtual DbSet<vw_SuburbClientSuburb> vw_SuburbClientSuburb { get; set; }
        public virtual DbSet<vw_MemberJobExport> vw_MemberJobExport { get; set; }
        public virtual DbSet<MenuTransferType> MenuTransferType { get; set; }
        public virtual DbSet<Member> Member { get; set; }
        public virtual DbSet<ClientCompanySettings> ClientCompanySettings { get; set; }
    }
}
