using System;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class ReportFilesRepository : RepositoryMS<EHAReportFile>
    {
        public ReportFilesRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region Query Object

        public override EHAReportFile getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAReportFile> GetQueryByID(int id)
        {
            return GetQuery().Where(x => x.ID == id);
        }

        protected internal IQueryable<EHAReportFile> GetQuery()
        {
            return Context<EasyBuildDocumentEntities>().EHAReportFiles.Select(_p => _p);
        }

        #endregion
    }
}
