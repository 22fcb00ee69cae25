using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System;
using System.IO;
using System.ComponentModel.DataAnnotations;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.Job
{
    public class JobDocumentES : EntityServiceMC<EasyLinkBusiness.Models.EHAJobViewDoc>
    {
        public JobDocumentES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        protected internal EasyLinkBusiness.Models.EHAJobViewDoc Add(int jobID, int userID, string fileName, byte[] file, EasyLinkGlobals.Enums.JobAttachmentTypes docTypeID)
        {
            var newDoc = new EasyLinkBusiness.Models.EHAJobViewDoc();
            newDoc.AttachmentTypeID = (int)docTypeID;
            newDoc.FileAttachment = file;
            newDoc.FileLength = file.Length;
            newDoc.Filename = Path.GetFileNameWithoutExtension(fileName);
            newDoc.FileType = Path.GetExtension(fileName);
            newDoc.InsertedByID = userID;
            newDoc.InsertedDate = DateTime.Now;
            newDoc.JobViewID = jobID;

            this.Context<Models.EasyBuildDocumentEntities>().EHAJobViewDocs.Add(newDoc);

            return newDoc;
        }
    }
}
