using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataTransformServices.Generic;
using EasyLinkBusiness.DTO.Admin.Allocation;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DomainObjectServices.Admin.AllocationHelpers
{
    /// <summary>
    /// Validates an uploaded allocation workbook against the workbook it was downloaded as (found by its
    /// AllocationUniqueID property): first the file and the workbook record, then (ContinueValidation) its pages,
    /// contractors, suburbs and priorities. Errors go into an errors workbook attached to the workbook record.
    /// </summary>
    internal class ContractorAllocationValidationDS : ContractorAllocationHelperBaseDS
    {
        // the columns of an allocation page: 1 suburb ID (hidden), 2-4 suburb, postcode, state, 5-14 contractors 1 to 10
        internal const int SuburbIDColumn = 1;
        internal const int FirstContractorColumn = 5;
        internal const int LastContractorColumn = 14;

        /// <summary>
        /// A contractor placed on a suburb row of an allocation page
        /// </summary>
        internal class AllocationCell
        {
            public TabPageMetaDataDTO Page;
            public int Row;
            public int SuburbID;
            public int Priority;
            public string VendorName;
            public int VendorID;
        }

        public ContractorAllocationValidationDS(int userID, int? sessionID)
            : base(userID, sessionID)
        {
        }

        public ValidationResponseDTO ValidateUploadedFile(int uploadedFileID)
        {
            ValidationResponseDTO response = new ValidationResponseDTO();
            response.FileBeingValidatedID = uploadedFileID;
            response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.ExcelCheck;

            ExcelPackage package;
            try
            {
                package = GetExcelPackage(uploadedFileID);
            }
            catch (Exception)
            {
                return Fail(response, "The uploaded file is not an Excel workbook");
            }

            using (package)
            {
                response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.WorkbookCheck;
                Guid fileGUID;
                object uniqueID = package.Workbook.Properties.GetCustomPropertyValue("AllocationUniqueID");
                if (uniqueID == null || !Guid.TryParse(uniqueID.ToString(), out fileGUID))
                    return Fail(response, "The uploaded file is not an allocation workbook");

                using (UnitOfWorkMC u = new UnitOfWorkMC())
                {
                    AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                    EHAAllocationWorkbook workbook = repo.GetQueryByFileGUID(fileGUID).FirstOrDefault();
                    if (workbook == null)
                        return Fail(response, "The uploaded file does not match any allocation workbook");

                    response.WorkbookID = workbook.ID;
                    WorkbookDownloadSettingsExternalDTO settings = WorkbookDownloadSettingsExternalDTO.Deserialise(workbook.DownloadSettings);
                    if (!settings.ForUpload || settings.IsBooklet)
                        return Fail(response, "This workbook was not downloaded for uploading");

                    if (workbook.StatusID != (int)AllocationWorkbookStatus.DownloadGenerated && workbook.StatusID != (int)AllocationWorkbookStatus.AdvisorySent)
                        return Fail(response, "This workbook can no longer be uploaded");

                    DateTime uploadDue = workbook.Downloaded.Date.AddDays(ApplicationSettingAS.GetAllocationAgeThresholdSetting() + 1);
                    if (DateTime.Compare(DateTime.Now, uploadDue) >= 0)
                        return Fail(response, "This workbook has expired and can no longer be uploaded");

                    response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.TabPageCheck;
                    response.NextValidation = "Checking the workbook pages";
                    response.ValidationProgress = 20;

                    WorkbookMetaDataDTO metaData = WorkbookMetaDataDTO.Deserialise(workbook.WorkbookMetaData);
                    metaData.ValidationData = response;
                    repo.UpdateUploadAttempt(workbook.ID, workbook, _UserID, metaData);
                    repo.UpdateMetaData(workbook.ID, workbook, metaData, null, null);
                    u.SaveAllChanges();
                }
            }

            return response;
        }

        public ValidationResponseDTO ContinueValidation(int workbookID)
        {
            ValidationResponseDTO response;
            WorkbookMetaDataDTO metaData;
            string fileName;

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                EHAAllocationWorkbook workbook = repo.getEntityByID(workbookID);
                if (workbook == null)
                    throw new NullReferenceException("Workbook not found for ID " + workbookID.ToString());

                fileName = workbook.Filename;
                metaData = WorkbookMetaDataDTO.Deserialise(workbook.WorkbookMetaData);
                response = metaData.ValidationData;
                if (response == null || response.FileBeingValidatedID == 0)
                    throw new NullReferenceException("No upload is being validated for workbook " + workbookID.ToString());

                if (response.ValidationCompleted || response.ValidationFailed)
                    return response;
            }

            List<string> errors = new List<string>();
            using (ExcelPackage package = GetExcelPackage(response.FileBeingValidatedID))
            {
                response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.TabPageCheck;
                List<string> allowedPages = metaData.AllocationPages.Select(p => p.TabName).Union(metaData.NonAllocationPages).ToList();
                foreach (TabPageMetaDataDTO page in metaData.AllocationPages)
                {
                    if (package.Workbook.Worksheets[page.TabName] == null)
                        errors.Add(string.Format("Page '{0}' is missing", page.TabName));
                }
                foreach (ExcelWorksheet sheet in package.Workbook.Worksheets)
                {
                    if (!allowedPages.Contains(sheet.Name))
                        errors.Add(string.Format("Page '{0}' was not in the downloaded workbook", sheet.Name));
                }

                if (!errors.Any())
                    errors.AddRange(CheckAllocations(package, metaData, response));
            }

            if (errors.Any())
            {
                response.ValidationFailed = true;
                response.FailureReason = string.Format("{0} error(s) found, the first: {1}", errors.Count, errors[0]);
            }
            else
            {
                response.ValidationCompleted = true;
                response.NextValidation = string.Empty;
            }
            response.ValidationProgress = 100;

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                int? errorFileID = null;
                if (errors.Any())
                {
                    ReportFilesES fileService = new ReportFilesES(u);
                    EHAReportFile errorFile = fileService.Add(GetErrorsWorkbook(fileName, errors), _UserID);
                    u.SaveAllChanges();
                    errorFileID = errorFile.ID;
                    response.ErrorFileID = errorFileID;
                }

                metaData.ValidationData = response;
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                repo.UpdateMetaData(workbookID, null, metaData, errorFileID, null);
                u.SaveAllChanges();
            }

            return response;
        }

        /// <summary>
        /// Reads every contractor cell of the allocation pages; cells whose contractor is not in the workbook's
        /// contractor list get VendorID 0
        /// </summary>
        internal static List<AllocationCell> ReadAllocations(ExcelPackage package, WorkbookMetaDataDTO metaData, List<KeyValuePair<TabPageMetaDataDTO, List<int>>> pageSuburbs)
        {
            Dictionary<string, int> vendorIDs = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (EasyLinkKVP<int, string> vendor in metaData.Vendors)
            {
                if (!string.IsNullOrWhiteSpace(vendor.Value) && !vendorIDs.ContainsKey(vendor.Value.Trim()))
                    vendorIDs.Add(vendor.Value.Trim(), vendor.Key);
            }

            List<AllocationCell> cells = new List<AllocationCell>();
            foreach (TabPageMetaDataDTO page in metaData.AllocationPages)
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[page.TabName];
                List<int> suburbIDs = new List<int>();
                pageSuburbs.Add(new KeyValuePair<TabPageMetaDataDTO, List<int>>(page, suburbIDs));
                if (sheet == null || sheet.Dimension == null)
                    continue;

                List<int> nonSuburbLines = page.PageNonSuburbLines ?? new List<int>();
                for (int row = 1; row <= sheet.Dimension.End.Row; row++)
                {
                    // rows without any value (the unlocked, styled row under the last suburb) are not suburb rows
                    if (nonSuburbLines.Contains(row) || Enumerable.Range(1, LastContractorColumn).All(c => string.IsNullOrWhiteSpace(sheet.Cells[row, c].Text)))
                        continue;

                    int suburbID;
                    if (!int.TryParse(sheet.Cells[row, SuburbIDColumn].Text, out suburbID))
                        suburbID = 0;
                    suburbIDs.Add(suburbID);

                    for (int column = FirstContractorColumn; column <= LastContractorColumn; column++)
                    {
                        string name = sheet.Cells[row, column].Text;
                        if (string.IsNullOrWhiteSpace(name))
                            continue;

                        int vendorID;
                        vendorIDs.TryGetValue(name.Trim(), out vendorID);
                        cells.Add(new AllocationCell
                        {
                            Page = page,
                            Row = row,
                            SuburbID = suburbID,
                            Priority = checked(column - 4),
                            VendorName = name.Trim(),
                            VendorID = vendorID
                        });
                    }
                }
            }

            return cells;
        }

        private List<string> CheckAllocations(ExcelPackage package, WorkbookMetaDataDTO metaData, ValidationResponseDTO response)
        {
            List<string> errors = new List<string>();
            List<KeyValuePair<TabPageMetaDataDTO, List<int>>> pageSuburbs = new List<KeyValuePair<TabPageMetaDataDTO, List<int>>>();
            List<AllocationCell> cells = ReadAllocations(package, metaData, pageSuburbs);

            response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.VendorCheck;
            foreach (AllocationCell cell in cells.Where(c => c.VendorID == 0))
                errors.Add(string.Format("Page '{0}' row {1}: '{2}' is not a contractor of the contractor list", cell.Page.TabName, cell.Row, cell.VendorName));

            response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.PageSuburbCheck;
            foreach (KeyValuePair<TabPageMetaDataDTO, List<int>> page in pageSuburbs)
            {
                if (page.Value.Count != page.Key.SuburbCount || page.Value.Contains(0) || page.Value.Distinct().Count() != page.Value.Count)
                    errors.Add(string.Format("Page '{0}': suburb rows were added, removed or changed", page.Key.TabName));
            }

            response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.AllocationSuburbCheck;
            foreach (var duplicate in cells.Where(c => c.VendorID != 0).GroupBy(c => new { c.Page.TabName, c.Row, c.VendorID }).Where(g => g.Count() > 1))
                errors.Add(string.Format("Page '{0}' row {1}: '{2}' is allocated more than once to the suburb", duplicate.Key.TabName, duplicate.Key.Row, duplicate.First().VendorName));

            response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.AllocationJTGCheck;
            foreach (TabPageMetaDataDTO page in cells.Select(c => c.Page).Distinct())
            {
                if (!GetPageJobTypeIDs(page).Any())
                    errors.Add(string.Format("Page '{0}': its job type groups have no active job types to allocate", page.TabName));
            }

            response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.JaggedProfileCheck;
            foreach (var row in cells.GroupBy(c => new { c.Page.TabName, c.Row }))
            {
                if (row.Max(c => c.Priority) != row.Count())
                    errors.Add(string.Format("Page '{0}' row {1}: contractors must fill the contractor columns in order, without gaps", row.Key.TabName, row.Key.Row));
            }

            response.NextValidationWorkflowStep = AllocationWorkbookValidationWorkflow.IntegrationCheck;
            foreach (var vendorSuburb in cells.Where(c => c.VendorID != 0).GroupBy(c => new { c.VendorID, c.SuburbID }))
            {
                if (vendorSuburb.Select(c => c.Priority).Distinct().Count() > 1)
                    errors.Add(string.Format("'{0}' has different priorities for suburb {1} on pages {2}: contractor priority can only differ by suburb, not by job type",
                        vendorSuburb.First().VendorName, vendorSuburb.Key.SuburbID, string.Join(", ", vendorSuburb.Select(c => c.Page.TabName).Distinct())));
            }

            return errors;
        }

        private static ValidationResponseDTO Fail(ValidationResponseDTO response, string reason)
        {
            response.ValidationFailed = true;
            response.FailureReason = reason;
            return response;
        }

        private static byte[] GetErrorsWorkbook(string fileName, List<string> errors)
        {
            ValidationFailureDTS failures = new ValidationFailureDTS(fileName, "Errors", 150, "Allocation workbook validation errors", string.Empty);
            foreach (string error in errors)
                failures.PushError(error);
            return failures.GetExcel();
        }
    }
}
