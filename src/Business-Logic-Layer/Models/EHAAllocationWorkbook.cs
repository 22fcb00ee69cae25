using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAAllocationWorkbook : EntityBase
    {
        #region Declarations

        private int _ID;
        private string _Filename;
        private Guid _FileGUID;
        private int _DownloadedByID;
        private System.DateTime _Downloaded;
        private int _StatusID;
        private string _DownloadSettings;
        private string _WorkbookMetaData;
        private Nullable<int> _UploadedByID;
        private Nullable<System.DateTime> _Uploaded;
        private bool _AdvisorySent;
        private Nullable<System.DateTime> _UploadWEF;
        private Nullable<int> _DownloadBinaryID;
        private Nullable<int> _UploadBinaryID;
        private Nullable<int> _ErrorsBinaryID;
        private MenuEHAAllocationWorkbookStatus _MenuEHAAllocationWorkbookStatus;
        private Users _Users;
        private Users _Users1;

        #endregion

        #region Constructor

        public EHAAllocationWorkbook() { }

        #endregion

        #region Public Properties

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Filename {
            get { return _Filename; }
            set { _Filename = value; }
        }

        public System.Guid FileGUID
        {
            get { return _FileGUID; }
            set { _FileGUID = value; }
        }

        public int DownloadedByID
        {
            get { return _DownloadedByID; }
            set { _DownloadedByID = value; }
        }

        public System.DateTime Downloaded
        {
            get { return _Downloaded; }
            set { _Downloaded = value; }
        }

        public int StatusID
        {
            get { return _StatusID; }
            set { _StatusID = value; }
        }

        public string DownloadSettings
        {
            get { return _DownloadSettings; }
            set { _DownloadSettings = value; }
        }

        public string WorkbookMetaData
        {
            get { return _WorkbookMetaData; }
            set { _WorkbookMetaData = value; }
        }
        public System.Nullable<int> UploadedByID
        {
            get { return _UploadedByID; }
            set { _UploadedByID = value; }
        }

        public System.Nullable<System.DateTime> Uploaded
        {
            get { return _Uploaded; }
            set { _Uploaded = value; }
        }

        public bool AdvisorySent
        {
            get { return _AdvisorySent; }
            set { _AdvisorySent = value; }
        }

        public System.Nullable<System.DateTime> UploadWEF
        {
            get { return _UploadWEF; }
            set { _UploadWEF = value; }
        }

        public System.Nullable<int> DownloadBinaryID
        {
            get { return _DownloadBinaryID; }
            set { _DownloadBinaryID = value; }
        }

        public System.Nullable<int> UploadBinaryID
        {
            get { return _UploadBinaryID; }
            set { _UploadBinaryID = value; }
        }

        public System.Nullable<int> ErrorsBinaryID
        {
            get { return _ErrorsBinaryID; }
            set { _ErrorsBinaryID = value; }
        }

        public virtual MenuEHAAllocationWorkbookStatus MenuEHAAllocationWorkbookStatus
        {
            get { return _MenuEHAAllocationWorkbookStatus; }
            set { _MenuEHAAllocationWorkbookStatus = value; }
        }

        public virtual Users Users
        {
            get { return _Users; }
            set { _Users = value; }
        }

        public virtual Users Users1
        {
            get { return _Users1; }
            set { _Users1 = value; }
        }

        #endregion
    }
}
