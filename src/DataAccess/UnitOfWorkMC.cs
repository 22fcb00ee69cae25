using Microsoft.VisualBasic;
using System;
using System.Data.Entity;
using System.Data.Entity.Validation;
using UOWPatternLib;

using EasyLinkBusiness.Models;
using EasyLinkBusiness;
using EasyLinkBusiness.Utilities.ExtensionMethods;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;

namespace EasyLinkBusiness.DataAccess
{
    public class UnitOfWorkMC : MultiContextUnitOfWork
    {
        internal const string EasyBuildClientEFConn = "metadata=res://*/CRMData.EasyBuildClientDB.csdl|res://*/CRMData.EasyBuildClientDB.ssdl|res://*/CRMData.EasyBuildClientDB.msl;provider=System.Data.SqlClient;provider connection string= \"data source=LOCALHOST;initial catalog=EasyBuildClientDev;Persist Security Info=True;User ID=easybuild;multipleactiveresultsets=True;application name=EntityFramework\"";
        internal const string EasyBuildCoreEFConn = "metadata=res://*/Models.EasyBuild.csdl|res://*/Models.EasyBuild.ssdl|res://*/Models.EasyBuild.msl;provider=System.Data.SqlClient;provider connection string= \"data source=LOCALHOST;initial catalog=EasyBuildDev;Persist Security Info=True;User ID=easybuild;multipleactiveresultsets=True;application name=EntityFramework\"";
        internal const string EasyLinkEFConn = "metadata=res://*/Models.EasyLink.csdl|res://*/Models.EasyLink.ssdl|res://*/Models.EasyLink.msl;provider=System.Data.SqlClient;provider connection string= \"data source=LOCALHOST;initial catalog=EasyBuildDev;Persist Security Info=True;User ID=easybuild;multipleactiveresultsets=True;application name=EntityFramework\"";
        internal const string EasyLinkDocsEFConn = "metadata=res://*/Models.EasyLinkDocs.csdl|res://*/Models.EasyLinkDocs.ssdl|res://*/Models.EasyLinkDocs.msl;provider=System.Data.SqlClient;provider connection string= \"data source=LOCALHOST;initial catalog=EasyBuildDevDocument;Persist Security Info=True;User ID=easybuild;multipleactiveresultsets=True;application name=EntityFramework\"";
        private const string BulkImporterConn = "data source=localhost;initial catalog=EasyBuildClientDev;integrated security=False;user id=easybuild;connect timeout=28800;MultipleActiveResultSets=True;App=EntityFramework;Persist Security Info=True";

        public UnitOfWorkMC()
            : base(false)
        {
            //Pull in the database connection strings from EasyLinkGlobals - pulled from *Business.dll.config
            if (string.IsNullOrWhiteSpace(DatabaseCore.EasyLinkConnectionString)) throw new EasyLinkException("EasyLink connection string not configured in EasyLink Business Layer");
            if (string.IsNullOrWhiteSpace(DatabaseCore.EasyBuild)) throw new EasyLinkException("EasyBuild connection string not configured in EasyLink Business Layer");
            if (string.IsNullOrWhiteSpace(DatabaseCore.CRMConnectionString)) throw new EasyLinkException("EasyLink CRM (EasyBuildClient) connection string not configured in EasyLink Business Layer");
            if (string.IsNullOrWhiteSpace(DatabaseCore.EasyLinkDocsConnectionString)) throw new EasyLinkException("EasyLink Documents (EasyBuildDocument) connection string not configured in EasyLink Business Layer");

            //Register the contexts, using the embedded EF connections
            register<EasyLinkEntities>(EasyLinkEFConn);
            register<EasyBuildClientEntities>(EasyBuildClientEFConn);
            register<EasyBuildCoreEntities>(EasyBuildCoreEFConn);
            register<EasyBuildDocumentEntities>(EasyLinkDocsEFConn);

            //override the hard-coded SQL connection strings that are embedded into the above EF connections with the DbContext.Connection.ConnectionString proprety
            var c1 = context<EasyLinkEntities>();
            c1.Database.Connection.ConnectionString = DatabaseCore.EasyLinkConnectionString;

            var c2 = context<EasyBuildCoreEntities>();
            c2.Database.Connection.ConnectionString = DatabaseCore.EasyBuild;

            var c3 = context<EasyBuildClientEntities>();
            c3.Database.Connection.ConnectionString = DatabaseCore.CRMConnectionString;

            var c4 = context<EasyBuildDocumentEntities>();
            c4.Database.Connection.ConnectionString = DatabaseCore.EasyLinkDocsConnectionString;
        }

        public int SaveAllChanges()
        {
            try
            {
                return base.save(commit: false, newTransaction: true);
            }
            catch (DbEntityValidationException ex)
            {
                DbEntityValidationException edb = (DbEntityValidationException)ex;
                string adherentMsg = edb.UnrollValidationException();
                DbEntityValidationException dbValidationEx = new DbEntityValidationException(adherentMsg, edb);
                throw dbValidationEx;
            }
        }

        [Obsolete("Don't use this method, Use SaveAllChanges() instead")]
        public new int save(bool commit = false, bool newTransaction = true)
        {
            try
            {
                 return base.save(commit: false, newTransaction: true);
            }
            catch (DbEntityValidationException ex)
            {
                DbEntityValidationException edb = (DbEntityValidationException)ex;
                string adherentMsg = edb.UnrollValidationException();
                DbEntityValidationException dbValidationEx = new DbEntityValidationException(adherentMsg, edb);
                throw dbValidationEx;
            }
        }

        public DbContext GetContext<C>() where C : DbContext
        {
            return (DbContext)context<C>();
        }

        public static UnitOfWorkMC CreateUOWinExportMode()
        {
            var uow = new UnitOfWorkMC();

            uow.context<EasyLinkEntities>().Configuration.LazyLoadingEnabled = false;
            uow.context<EasyLinkEntities>().Configuration.AutoDetectChangesEnabled = false;
            uow.context<EasyBuildCoreEntities>().Configuration.LazyLoadingEnabled = false;
            uow.context<EasyBuildCoreEntities>().Configuration.AutoDetectChangesEnabled = false;
            uow.context<EasyBuildDocumentEntities>().Configuration.LazyLoadingEnabled = false;
            uow.context<EasyBuildDocumentEntities>().Configuration.AutoDetectChangesEnabled = false;
            uow.context<EasyBuildClientEntities>().Configuration.LazyLoadingEnabled = false;
            uow.context<EasyBuildClientEntities>().Configuration.AutoDetectChangesEnabled = false;

            return uow;
        }

        public bool AddBulkImporterContext()
        {
            //Must have the CRM conn to use this service
            if (string.IsNullOrWhiteSpace(DatabaseCore.CRMConnectionString)) throw new EasyLinkException("EasyLink CRM (EasyBuildClient) connection string not configured in EasyLink Business Layer");

            register<BulkImporterContext>(DatabaseCore.CRMConnectionString);
            return true;
        }

        /// <summary>
        /// Checks to make sure we have everything we need to get up and running - test this every time we use it
        /// </summary>
        protected internal static bool AmIGoodToUse()
        {
            try
            {
                //Pull in the database connection strings from EasyLinkGlobals
                if (string.IsNullOrWhiteSpace(DatabaseCore.EasyLinkConnectionString)) throw new EasyLinkException("EasyLink connection string not configured in EasyLink Business Layer");
                if (string.IsNullOrWhiteSpace(DatabaseCore.EasyBuild)) throw new EasyLinkException("EasyBuild connection string not configured in EasyLink Business Layer");
                if (string.IsNullOrWhiteSpace(DatabaseCore.CRMConnectionString)) throw new EasyLinkException("EasyLink CRM (EasyBuildClient) connection string not configured in EasyLink Business Layer");
                if (string.IsNullOrWhiteSpace(DatabaseCore.EasyLinkDocsConnectionString)) throw new EasyLinkException("EasyLink Documents (EasyBuildDocument) connection string not configured in EasyLink Business Layer");

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
