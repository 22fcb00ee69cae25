using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using System;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.Job
{
    public class JobImageES : EntityServiceMC<EasyLinkBusiness.Models.EHAJobViewImage>
    {
        public JobImageES(EasyLinkBusiness.DataAccess.UnitOfWorkMC unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public EasyLinkBusiness.Models.EHAJobViewImage CreateNewJobViewImage(int jobID, int typeID, string filePath, string imageDesc, byte[] thumbNailBytes, byte[] imageBytes, int userID)
        {
            var newimage = new EasyLinkBusiness.Models.EHAJobViewImage();
            newimage.JobViewID = jobID;
            newimage.TypeID = typeID;
            newimage.FilePath = filePath;
            newimage.Description = imageDesc;
            newimage.Thumbnail = thumbNailBytes;
            newimage.JobImage = imageBytes;
            newimage.InsertedByID = userID;
            newimage.InsertedDate = DateTime.Now;

            unitOfWork.context<EasyLinkBusiness.Models.EasyBuildDocumentEntities>().EHAJobViewImages.Add(newimage);

            return newimage;
        }

    }
}
