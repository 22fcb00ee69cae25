namespace EasyLinkBusiness.CRMData
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class BulkImporterContext : DbContext
    {
        #region Public Constructors
        
        public BulkImporterContext()
            : base("name=BulkImporterContext")
        {
        }
        
        public BulkImporterContext(string connectionString)
            : base(connectionString)
        {
        }

        #endregion
        #region Protected Methods
        
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.MEM_NBR)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.TITLE)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.FIRST_NAME)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.LAST_NAME)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.DATE_OF_BIRTH)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.PHONE)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.MOBILE)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.EMAIL)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.MEMBERSHIP_LEVEL)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.OCCUPANCY_TYPE)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.PROPERTY_MANAGER)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.JOIN_REASON)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.CONTRACT_ID)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.STREET_NO)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.STREET_NAME)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.STREET_TYPE)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.SUBURB)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.POSTCODE)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.CONTRACT_STATUS)
                .IsUnicode(false);

            modelBuilder.Entity<TempSubscriptionBulkImport>()
                .Property(e => e.LAST_UPD_DTE)
                .IsUnicode(false);
        }

        #endregion
        #region Public Properties
        
        public virtual DbSet<TempSubscriptionBulkImport> TempSubscriptionBulkImport { get; set; }

        #endregion
    }
}
