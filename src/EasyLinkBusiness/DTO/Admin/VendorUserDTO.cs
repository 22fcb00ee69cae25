using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// DTO representing Vendor Users from the dbo.ListEasyLinkUsers()
    /// </summary>
    public class VendorUserDTO : IParseJQGrid
    {

        #region Public Properties

        // Paging information
        public Int32 PageNumber { get; set; }
        public Int32 PageSize { get; set; }
        public Int32 RecordCount { get; set; }


        public List<VendorUserGridItemDTO> SourceData { get; set; }

        #endregion

        #region IParseJQGrid

        /// <summary>
        /// Parse the DTO to a JQGridDTO, ready for Serialisation to JSON and the display at the front end web page.
        /// </summary>
        /// <returns></returns>
        public JQGridDTO ParseToJQGrid()
        {
            // Go make some grid data                   
            List<GridRow> gridLines = new List<GridRow>();
            foreach (var item in this.SourceData)
            {
                List<String> cell = new List<string>();
                cell.Add(String.Format("{0}", item.UserName));
                cell.Add(String.Format("{0}", item.StartSuburb));
                cell.Add(String.Format("{0}", item.BusinessDayInstruction));
                cell.Add(String.Format("{0}", item.NonBusinessDayInstruction));
                // This last 2 should be hidden.
                cell.Add(String.Format("{0}", item.UserID));
                cell.Add(String.Format("{0}", item.StartSuburbID));
                gridLines.Add(new GridRow() { id = item.UserID, cell = cell });
            }

            JQGridDTO jqGrid = new JQGridDTO();

            jqGrid.rows = gridLines;
            jqGrid.page = this.PageNumber;      // What page are we on
            jqGrid.records = this.RecordCount;  // The record count
            jqGrid.total = Convert.ToInt32(Math.Round(Math.Truncate(Convert.ToDouble(this.RecordCount + this.PageSize - 1) / this.PageSize), 0));

            return jqGrid;
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// This is the source line for the grid.
        /// </summary>
        public class VendorUserGridItemDTO
        {
            #region Public Properties

            public Int32 UserID { get; set; }
            public String UserName { get; set; }
            public Int32? StartSuburbID { get; set; }
            public String StartSuburb { get; set; }
            public String BusinessDayInstruction { get; set; }
            public String NonBusinessDayInstruction { get; set; }

            #endregion
        }

        #endregion
    }
}
