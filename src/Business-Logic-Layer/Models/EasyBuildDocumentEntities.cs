using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace EasyLinkBusiness.Models
{
    public class EasyBuildDocumentEntities : DbContext
    {
        public EasyBuildDocumentEntities()
            : base(EasyLinkBusiness.DataAccess.UnitOfWorkMC.EasyLinkDocsEFConn)
        {
        }
    
        public EasyBuildDocumentEntities(string efConnectionString)
            : base(efConnectionString)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<EHAJobViewDoc> DALDEFENJobViewDocs { get; set; }
        public virtual DbSet<EHAJobViewImage> DALDEFENJobViewImages { get; set; }
        public virtual DbSet<EHAUserPhoto> EHAUserPhotoes { get; set; }
        public virtual DbSet<EHAReportFile> EHAReportFiles { get; set; }
    }
}
