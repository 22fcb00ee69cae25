using System;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobDocumentNoBinary 
    {
        private int _ID;
        private int mJobViewID;
        private string mFilename;
        private string mFileType;
        private int? mFileLength;
        private int? mAttachmentTypeID;
        private int? mInsertedByID;
        private DateTime? mInsertedDate;
        private int? mExternalUpdloadByID;
        private DateTime? mExternalUploadDate;

        public JobDocumentNoBinary()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int JobViewID
        {
            get { return mJobViewID; }
            set { mJobViewID = value; }
        }

        public string Filename
        {
            get { return mFilename; }
            set { mFilename = value; }
        }

        public string FileType
        {
            get { return mFileType; }
            set { mFileType = value; }
        }

        public int? FileLength
        {
            get { return mFileLength; }
            set { mFileLength = value; }
        }

        public int? AttachmentType
        {
            get { return mAttachmentTypeID; }
            set { mAttachmentTypeID = value; }
        }

        public int? InsertedByID
        {
            get { return mInsertedByID; }
            set { mInsertedByID = value; }
        }

        public DateTime? InsertedDate
        {
            get { return mInsertedDate; }
            set { mInsertedDate = value; }
        }

        public int? ExternalUploadByID
        {
            get { return mExternalUpdloadByID; }
            set { mExternalUpdloadByID = value; }
        }

        public DateTime? ExternalUploadDate
        {
            get { return mExternalUploadDate; }
            set { mExternalUploadDate = value; }
        }
    }
}
