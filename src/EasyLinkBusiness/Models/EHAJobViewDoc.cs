using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class EHAJobViewDoc : EntityBase
    {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobViewID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Filename;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _FileAttachment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _FileType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _FileLength;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _AttachmentTypeID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _InsertedByID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _InsertedDate;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ExternalUploadByID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _ExternalUploadDate;

        public EHAJobViewDoc()
        {
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public int JobViewID
        {
            get { return _JobViewID; }
            set { _JobViewID = value; }
        }
    
        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }
    
        public byte[] FileAttachment
        {
            get { return _FileAttachment; }
            set { _FileAttachment = value; }
        }
    
        public string FileType
        {
            get { return _FileType; }
            set { _FileType = value; }
        }

        public Nullable<int> FileLength
        {
            get { return _FileLength; }
            set { _FileLength = value; }
        }
    
        public Nullable<int> AttachmentTypeID
        {
            get { return _AttachmentTypeID; }
            set { _AttachmentTypeID = value; }
        }
    
        public Nullable<int> InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }
    
        public Nullable<System.DateTime> InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
    
        public Nullable<int> ExternalUploadByID
        {
            get { return _ExternalUploadByID; }
            set { _ExternalUploadByID = value; }
        }
    
        public Nullable<System.DateTime> ExternalUploadDate
        {
            get { return _ExternalUploadDate; }
            set { _ExternalUploadDate = value; }
        }
    }
}
