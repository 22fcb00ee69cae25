using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using EasyLinkBusiness.DTO.Job;


namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class JobDocumentRepository : RepositoryMS<EHAJobViewDoc>
    {

        public JobDocumentRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public EHAJobViewDoc getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAJobViewDoc> GetQueryByID(int id)
        {
            return Context<EasyBuildDocumentEntities>().EHAJobViewDocs.Where(_d => _d.ID == id).Select(_d => _d);
        }

        protected internal JobDocumentNoBinary GetMetaDataByID(int id)
        {
            return GetQueryByID(id).Select(d => new JobDocumentNoBinary
            {
                AttachmentType = d.AttachmentTypeID,
                ExternalUploadByID = d.ExternalUploadByID,
                ExternalUploadDate = d.ExternalUploadDate,
                FileLength = d.FileLength,
                Filename = d.Filename,
                FileType = d.FileType,
                ID = d.ID,
                InsertedByID = d.InsertedByID,
                InsertedDate = d.InsertedDate,
                JobViewID = d.JobViewID
            }).FirstOrDefault();
        }

        protected internal List<JobDocumentNoBinary> GetMetaDataByJobID(int jobID)
        {
            return GetQueryByJobID(jobID)
            .Select(d => new JobDocumentNoBinary
            {
                AttachmentType = d.AttachmentTypeID,
                ExternalUploadByID = d.ExternalUploadByID,
                ExternalUploadDate = d.ExternalUploadDate,
                FileLength = d.FileLength,
                Filename = d.Filename,
                FileType = d.FileType,
                ID = d.ID,
                InsertedByID = d.InsertedByID,
                InsertedDate = d.InsertedDate,
                JobViewID = d.JobViewID
            }).ToList();
        }

        protected internal IQueryable<JobDocumentNoBinary> GetMetaDataQuery()
        {
            return GetQuery()
            .Select(d => new JobDocumentNoBinary
            {
                AttachmentType = d.AttachmentTypeID,
                ExternalUploadByID = d.ExternalUploadByID,
                ExternalUploadDate = d.ExternalUploadDate,
                FileLength = d.FileLength,
                Filename = d.Filename,
                FileType = d.FileType,
                ID = d.ID,
                InsertedByID = d.InsertedByID,
                InsertedDate = d.InsertedDate,
                JobViewID = d.JobViewID
            });
        }

        public IQueryable<EHAJobViewDoc> GetQueryByJobID(int jobID)
        {
            return Context<EasyBuildDocumentEntities>().EHAJobViewDocs.Where(_d => _d.JobViewID == jobID).Select(_d => _d);
        }

        protected internal byte[] GetDocumentByID(int id)
        {
            return GetQueryByID(id).Select(d => d.FileAttachment).FirstOrDefault();
        }

        private IQueryable<EHAJobViewDoc> GetQuery()
        {
            return Context<EasyBuildDocumentEntities>().EHAJobViewDocs.Select(_d => _d);
        }


    }
}
