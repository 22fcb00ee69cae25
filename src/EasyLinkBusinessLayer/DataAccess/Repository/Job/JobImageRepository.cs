using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using UOWPatternLib;
using EasyLinkBusiness.DTO.Job;


namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public class JobImageRepository : RepositoryMS<EHAJobViewImage>
    {
        public JobImageRepository(MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public EHAJobViewImage getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<EHAJobViewImage> GetQueryByID(int id)
        {
            return Context<EasyBuildDocumentEntities>().EHAJobViewImages.Where(_i => _i.ID == id).Select(_i => _i);
        }

        protected internal JobImageNoBinary GetMetaDataByID(int id)
        {
            return GetQueryByID(id).Select(i => new JobImageNoBinary
            {
                Description = i.Description,
                FilePath = i.FilePath,
                ID = i.ID,
                InsertedByID = i.InsertedByID,
                InsertedDate = i.InsertedDate,
                JobViewID = i.JobViewID,
                TypeID = i.TypeID
            }).FirstOrDefault();
        }

        protected internal List<JobImageNoBinary> GetMetaDataByJobID(int jobID)
        {
            return GetQueryByJobID(jobID)
            .Select(i => new JobImageNoBinary
            {
                Description = i.Description,
                FilePath = i.FilePath,
                ID = i.ID,
                InsertedByID = i.InsertedByID,
                InsertedDate = i.InsertedDate,
                JobViewID = i.JobViewID,
                TypeID = i.TypeID
            }).ToList();
        }

        public List<JobImageWithBinary> GetJobImagesDataByJobID(int jobID)
        {
            return GetQueryByJobID(jobID)
            .Select(i => new JobImageWithBinary
            {
                Description = i.Description,
                FilePath = i.FilePath,
                ID = i.ID,
                InsertedByID = i.InsertedByID,
                InsertedDate = i.InsertedDate,
                JobViewID = i.JobViewID,
                TypeID = i.TypeID,
                JobImage = i.JobImage
            }).ToList();
        }

        protected internal IQueryable<EHAJobViewImage> GetQueryByJobID(int jobID)
        {
            return Context<EasyBuildDocumentEntities>().EHAJobViewImages.Where(_i => _i.JobViewID == jobID).Select(_i => _i);
        }

        protected internal byte[] GetImageByID(int id)
        {
            return GetQueryByID(id).Select(i => i.JobImage).FirstOrDefault();

        }

        protected internal byte[] GetThumbNailByID(int id)
        {
            return GetQueryByID(id).Select(i => i.Thumbnail).FirstOrDefault();
        }

        protected internal List<byte[]> GetThumbNailByJobID(int jobID)
        {
            return GetQueryByJobID(jobID).Select(i => i.Thumbnail).ToList();
        }
    }
}
