using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using System;
using EasyLinkGlobals;
using System.Data.Entity;

namespace EasyLinkBusiness.EntityServices.CRM
{
    public class ReportFilesES : EntityServiceMC<EHAReportFile>
    {
        public ReportFilesES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EHAReportFile GetByID(int ID)
        {
            var repo = new ReportFilesRepository(unitOfWork);
            var v = repo.getEntityByID(ID);
            if(v == null)
                throw new EasyLinkException("Report File not found for ID : " + ID);
            return v;
        }

        protected internal EHAReportFile Add(byte[] reportData, int userID)
        {
            var newData = new EHAReportFile();
            newData.ReportData = reportData;
            newData.InsertedBy = userID;
            newData.InsertedDate = DateTime.Now;
            newData.Status = true;

            Context<EasyBuildDocumentEntities>().EHAReportFiles.Add(newData);

            return newData;
        }

        protected internal EHAReportFile Delete(int binaryFileID)
        {
            var delObj = new EHAReportFile();
            delObj.ID = binaryFileID;
            DbSet<EHAReportFile> quotes = Context<EasyBuildDocumentEntities>().EHAReportFiles;
            quotes.Attach(delObj);
            quotes.Remove(delObj);
            return delObj;
        }
    }
}
