using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DTO.Admin.Allocation;
using EasyLinkBusiness.Models;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Admin.AllocationHelpers
{
    /// <summary>
    /// Integrates an uploaded, validated allocation workbook: for each page, the page's suburbs get the contractors
    /// (and priorities) of the page and lose those that work the page's job types but stand in that suburb on no page
    /// of the workbook, and each contractor placed on a page gets the page's job types
    /// </summary>
    internal class ContractorAllocationIntegrationDS : ContractorAllocationHelperBaseDS
    {
        private EHAAllocationWorkbook _Workbook;
        private WorkbookMetaDataDTO _MetaData;

        public ContractorAllocationIntegrationDS(int userID, int? sessionID)
            : base(userID, sessionID)
        {
        }

        public bool WorkbookEquals(EHAAllocationWorkbook workbook)
        {
            return _Workbook != null && workbook != null && _Workbook.ID == workbook.ID;
        }

        public void Init(EHAAllocationWorkbook workbook)
        {
            if (workbook == null) throw new NullReferenceException("No workbook provided to integrate");
            _Workbook = workbook;
            _MetaData = WorkbookMetaDataDTO.Deserialise(workbook.WorkbookMetaData);
        }

        public WorkbookIntegrationRepsonse ProcessIntegration()
        {
            WorkbookIntegrationRepsonse response = new WorkbookIntegrationRepsonse();
            if (_Workbook == null) throw new NullReferenceException("The integration has not been initialised with a workbook");
            if (!_Workbook.UploadBinaryID.HasValue)
            {
                response.Message = string.Format("Workbook {0} has no uploaded file to integrate", _Workbook.ID);
                return response;
            }

            response.IsStarted = true;
            try
            {
                List<KeyValuePair<TabPageMetaDataDTO, List<int>>> pageSuburbs = new List<KeyValuePair<TabPageMetaDataDTO, List<int>>>();
                List<ContractorAllocationValidationDS.AllocationCell> cells;
                using (ExcelPackage package = GetExcelPackage(_Workbook.UploadBinaryID.Value))
                {
                    cells = ContractorAllocationValidationDS.ReadAllocations(package, _MetaData, pageSuburbs);
                }

                int easyBuildUserID = PermissionAS.GetEasyBuildUserID(_UserID);
                int changes = 0;
                foreach (KeyValuePair<TabPageMetaDataDTO, List<int>> page in pageSuburbs)
                    changes += IntegratePage(page.Key, page.Value, cells.Where(c => c.Page == page.Key && c.VendorID != 0).ToList(), cells, easyBuildUserID);

                using (UnitOfWorkMC u = new UnitOfWorkMC())
                {
                    AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                    _Workbook = repo.UpdateIntegrated(_Workbook.ID, null);
                    u.SaveAllChanges();
                }

                response.AllocationDataChanged = changes > 0;
                response.IsCompleted = true;
                response.Message = string.Format("Workbook {0} integrated: {1} allocation change(s)", _Workbook.ID, changes);
            }
            catch (Exception ex)
            {
                response.IsErrored = true;
                response.Message = string.Format("Workbook {0} integration failed: {1}", _Workbook.ID, ex.Message);
            }

            return response;
        }

        private int IntegratePage(TabPageMetaDataDTO page, List<int> suburbIDs, List<ContractorAllocationValidationDS.AllocationCell> cells, List<ContractorAllocationValidationDS.AllocationCell> workbookCells, int easyBuildUserID)
        {
            int changes = 0;
            List<int> pageJobTypeIDs = GetPageJobTypeIDs(page);
            if (!pageJobTypeIDs.Any())
                return changes;

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                VendorSuburbRepository vendorSuburbRepo = new VendorSuburbRepository(u);
                VendorJobTypeRepository vendorJobTypeRepo = new VendorJobTypeRepository(u);

                List<int> pageVendorIDs = vendorJobTypeRepo.GetQueryByJALVIREN()
                    .Where(vj => vj.VendorID.HasValue && vj.JobTypeID.HasValue && pageJobTypeIDs.Contains(vj.JobTypeID.Value))
                    .Select(vj => vj.VendorID.Value).Distinct().ToList();
                List<int> shownVendorIDs = pageVendorIDs.ToList();
                // a contractor placed on the page may already hold the suburb through another page's job types
                pageVendorIDs.AddRange(cells.Select(c => c.VendorID));

                List<VendorSuburb> current = vendorSuburbRepo.GetQueryByJALVIREN()
                    .Where(vs => vs.SuburbID.HasValue && vs.VendorID.HasValue && suburbIDs.Contains(vs.SuburbID.Value) && pageVendorIDs.Contains(vs.VendorID.Value))
                    .ToList();

                foreach (VendorSuburb allocation in current)
                {
                    ContractorAllocationValidationDS.AllocationCell cell = cells.FirstOrDefault(c => c.SuburbID == allocation.SuburbID.Value && c.VendorID == allocation.VendorID.Value);
                    // a suburb row has no job type: another page of the workbook may hold the allocation
                    if (cell == null && (!shownVendorIDs.Contains(allocation.VendorID.Value) || workbookCells.Any(c => c.SuburbID == allocation.SuburbID.Value && c.VendorID == allocation.VendorID.Value)))
                        continue;
                    if (cell == null)
                    {
                        vendorSuburbRepo.Delete(allocation);
                        changes++;
                    }
                    else if (allocation.PriorityID != cell.Priority)
                    {
                        allocation.PriorityID = cell.Priority;
                        changes++;
                    }
                }

                foreach (ContractorAllocationValidationDS.AllocationCell cell in cells.Where(c => !current.Any(a => a.SuburbID == c.SuburbID && a.VendorID == c.VendorID)))
                {
                    vendorSuburbRepo.Add(cell.VendorID, cell.SuburbID, cell.Priority, easyBuildUserID);
                    changes++;
                }

                foreach (int vendorID in cells.Select(c => c.VendorID).Distinct())
                {
                    List<int> vendorJobTypeIDs = GetCurrentVendorJobTypeIDs(vendorID);
                    foreach (int jobTypeID in pageJobTypeIDs.Where(j => !vendorJobTypeIDs.Contains(j)))
                    {
                        vendorJobTypeRepo.Add(vendorID, jobTypeID, easyBuildUserID);
                        changes++;
                    }
                }

                u.SaveAllChanges();
            }

            return changes;
        }
    }
}
