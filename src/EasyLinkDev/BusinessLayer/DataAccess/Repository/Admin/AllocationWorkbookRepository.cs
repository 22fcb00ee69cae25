using System;
using System.Data;
using System.Data.Entity;
using System.Linq;

using UOWPatternLib;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.DTO.Admin.Allocation;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    #region Repository

    /// <summary>
    /// Contains the base CRUD functions for the allocation workbook table/class
    /// </summary>
    public class AllocationWorkbookRepository : RepositoryMS<EHAAllocationWorkbook>
    {
        /// <summary>
        /// Maximum length of the workbook filename field
        /// </summary>
        public const int FileNameMaxlength = 100;

        /// <summary>
        /// Contains the base constructor for the repository, setting the unit of work to manage EF context
        /// </summary>
        /// <param name="unitOfWork"></param>
        public AllocationWorkbookRepository(MultiContextUnitOfWork unitOfWork)
            : base()
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns a workbook based on the ID field of the inserted workbook
        /// </summary>
        /// <param name="id">workbook Id</param>
        /// <returns>EHAWorkbook</returns>
        public override EHAAllocationWorkbook getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        /// <summary>
        /// Returns an IQueryable of allocation workbooks filtered down based on the ID field
        /// </summary>
        /// <param name="id">workbook ID</param>
        /// <returns>IQueryable of workbooks</returns>
        public override IQueryable<EHAAllocationWorkbook> GetQueryByID(int id)
        {
            return GetQuery().Where(w => w.ID == id);
        }
        #endregion


        #region Base Queries
        /// <summary>
        /// Base query for the allocation workbook modal- returns all fields as nothing is requires pre/post processing
        /// </summary>
        /// <returns>IQueryable of allocation workbooks</returns>
        protected internal IQueryable<EHAAllocationWorkbook> GetQuery()
        {
            return Context<EasyLinkEntities>()
                .EHAAllocationWorkbook
                .Select(_w => _w);
        }

        /// <summary>
        /// Select query generating grid items that contain information required for the workbook modal
        /// </summary>
        /// <param name="hasUpload">Has the uploaded file been submitted?</param>
        /// <returns>grid items containing workbook information</returns>
        protected internal IQueryable<AllocationWorkbookGridDTO.AllocationWorkbookGridItemDTO> GetQueryForWorkbookGrid(bool hasUpload)
        {
            return Context<EasyLinkEntities>()
                .EHAAllocationWorkbook
                .Select(_w => new AllocationWorkbookGridDTO.AllocationWorkbookGridItemDTO
                {
                    DownloadedByID = _w.DownloadedByID,
                    Downloaded = _w.Downloaded,
                    DownloaderName = _w.Users.FirstName + " " + _w.Users.LastName,
                    Filename = _w.Filename,
                    Errors = _w.ErrorsBinaryID.HasValue ? hasUpload ? true : false : false,
                    SettingsSaved =
                        string.IsNullOrEmpty(_w.DownloadSettings) ? false :
                            _w.StatusID == (int)AllocationWorkbookStatus.Error ? false : true,
                    StatusID = _w.StatusID,
                    Status = _w.MenuEHAAllocationWorkbookStatus.Name,
                    WorkbookID = _w.ID
                });
        }

        /// <summary>
        /// Returns an IQueryable of workbooks based on the Status ID field
        /// </summary>
        /// <param name="statusID">Status ID</param>
        /// <returns>IQueryable of workbooks</returns>
        protected internal IQueryable<EHAAllocationWorkbook> GetQueryByStatusID(AllocationWorkbookStatus statusID)
        {
            int _statusID = (int)statusID;

            return GetQuery().Where(w => w.StatusID == _statusID);
        }

        /// <summary>
        /// Returns an IQueryable of workbooks based on the FileGUID field
        /// </summary>
        /// <param name="fileGUID">unique file ID</param>
        /// <returns>IQueryable of workbooks</returns>
        protected internal IQueryable<EHAAllocationWorkbook> GetQueryByFileGUID(Guid fileGUID)
        {
            return GetQuery().Where(w => w.FileGUID == fileGUID);
        }
        #endregion


        #region CRUD
        #region Create
        /// <summary>
        /// Creates the workbook record
        /// </summary>
        /// <param name="fileName">file name, string value</param>
        /// <param name="downloadedByID">User who downloaded workbook Id</param>
        /// <returns>the new workbook instance</returns>
        protected internal EHAAllocationWorkbook Create(string fileName, int downloadedByID, WorkbookDownloadSettingsExternalDTO downloadFilters)
        {
            #region Error Checking
            if (string.IsNullOrWhiteSpace(fileName))
                throw new NullReferenceException("No Filename provided");

            if (fileName.Length > FileNameMaxlength)
                throw new InvalidConstraintException("Filename is too long for field");
            #endregion

            EHAAllocationWorkbook EHAAllocationWorkbook = new EHAAllocationWorkbook
            {
                Filename = fileName,
                FileGUID = Guid.NewGuid(),
                DownloadedByID = downloadedByID,
                Downloaded = DateTime.Now,
                StatusID = (int)AllocationWorkbookStatus.TemplateDownloaded,
                DownloadSettings = downloadFilters == null ? null : downloadFilters.Serialise(),
                AdvisorySent = false
            };

            Context<EasyLinkEntities>().EHAAllocationWorkbook.Add(EHAAllocationWorkbook);
            return EHAAllocationWorkbook;
        }
        #endregion

        #region Update


        /// <summary>
        /// Updates the status, download binary, and metadata.  Called after combining new allocistes and existing files.
        /// </summary>
        protected internal EHAAllocationWorkbook UpdateDownloadData(int workbookID, EHAAllocationWorkbook workbook, int downloadedFileID,
            AllocationWorkbookStatus status, WorkbookMetaDataDTO metaData)
        {
            #region Error Checking
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);
            #endregion

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.DownloadBinaryID = downloadedFileID;
            workbook.StatusID = (int)status;
            workbook.WorkbookMetaData = metaData == null ? null : metaData.Serialise();

            return workbook;
        }

        /// <summary>
        /// Updates the uploaded by id, the uploaded timestamp and the metadata fields
        /// </summary>
        /// <param name="workbookID">workbook Id</param>
        /// <param name="workbook"></param>
        /// <param name="uploadedByID">The uploaded by User ID</param>
        protected internal EHAAllocationWorkbook UpdateUploadAttempt(int workbookID, EHAAllocationWorkbook workbook,
            int uploadedByID, WorkbookMetaDataDTO metaData)
        {
            #region Error Checking
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);
            #endregion

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.UploadedByID = uploadedByID;
            workbook.Uploaded = DateTime.Now;
            workbook.WorkbookMetaData = metaData.Serialise();

            return workbook;
        }

        protected internal EHAAllocationWorkbook UpdateToAgeExpired(int workbookID, EHAAllocationWorkbook workbook)
        {
            #region Error Checking
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);
            #endregion

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.StatusID = (int)AllocationWorkbookStatus.AgeExpired;
            workbook.WorkbookMetaData = null;
            workbook.UploadBinaryID = null;
            workbook.ErrorsBinaryID = null;
            return workbook;
        }

        protected internal EHAAllocationWorkbook UpdateMetaData(int workbookID, EHAAllocationWorkbook workbook, WorkbookMetaDataDTO metaData, 
            int? errorFileID, AllocationWorkbookStatus? status)
        {
            #region Error Checking
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);
            #endregion

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.WorkbookMetaData = metaData.Serialise();
            workbook.ErrorsBinaryID = errorFileID;

            if (status.HasValue)
                workbook.StatusID = (int)status.Value;

            return workbook;
        }

        protected internal EHAAllocationWorkbook UpdateUploaded(int workbookID, EHAAllocationWorkbook workbook, int uploadFileID,
            int uploadedByID, WorkbookMetaDataDTO workbookMetaData, DateTime integrationWithEffect)
        {
            #region Error Checking
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);
            #endregion

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.UploadBinaryID = uploadFileID;
            workbook.UploadedByID = uploadedByID;
            workbook.Uploaded = DateTime.Now;
            workbook.UploadWEF = integrationWithEffect;
            workbook.WorkbookMetaData = workbookMetaData.Serialise();
            workbook.AdvisorySent = false;
            workbook.StatusID = (int)AllocationWorkbookStatus.UploadIntegrationComplete;
            return workbook;
        }

        protected internal EHAAllocationWorkbook UpdateCancelled(int workbookID, EHAAllocationWorkbook workbook, WorkbookMetaDataDTO metaData)
        {
            #region Error Checking
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);
            #endregion

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.WorkbookMetaData = metaData.Serialise();
            workbook.StatusID = (int)AllocationWorkbookStatus.Cancelled;
            workbook.UploadWEF = null;

            return workbook;

        }

        protected internal EHAAllocationWorkbook UpdateAdvisorySent(int workbookID, EHAAllocationWorkbook workbook)
        {
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.AdvisorySent = true;

            return workbook;
        }

        public EHAAllocationWorkbook UpdateIntegrated(int workbookID, EHAAllocationWorkbook workbook)
        {
            if (workbook == null) workbook = getEntityByID(workbookID);
            if (workbook == null) throw new NullReferenceException("Allocation workbook could not be found for ID: " + workbookID);

            if (Context<EasyLinkEntities>().Entry(workbook).State == EntityState.Detached)
                Context<EasyLinkEntities>().EHAAllocationWorkbook.Attach(workbook);

            workbook.StatusID = (int)AllocationWorkbookStatus.Integrated;
            workbook.WorkbookMetaData = null;
            workbook.UploadWEF = DateTime.Now;

            return workbook;
        }
        #endregion
        #endregion
    }
}
