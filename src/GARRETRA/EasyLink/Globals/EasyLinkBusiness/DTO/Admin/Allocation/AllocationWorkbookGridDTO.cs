using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    /// <summary>
    /// One page of the allocation workbook grid
    /// </summary>
    public class AllocationWorkbookGridDTO
    {
        public List<AllocationWorkbookGridItemDTO> SourceData { get; set; }
        public int RecordCount { get; set; }
        public int PageSize { get; set; }
        public int PageNumber { get; set; }

        public class AllocationWorkbookGridItemDTO
        {
            public int WorkbookID { get; set; }
            public string Filename { get; set; }
            public int DownloadedByID { get; set; }
            public DateTime Downloaded { get; set; }
            public string DownloaderName { get; set; }
            public bool Errors { get; set; }
            public bool SettingsSaved { get; set; }
            public int StatusID { get; set; }
            public string Status { get; set; }
        }
    }
}
