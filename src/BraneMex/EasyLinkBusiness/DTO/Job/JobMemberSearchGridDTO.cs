using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Job
{
    /// <summary>
    /// DTO contains datasource for jobmember search grid
    /// </summary>
    public class JobMemberSearchGridDTO : IParseJQGrid
    {
        /// <summary>
        /// current page number
        /// </summary>
        private int _PageNumber;

        public int PageNumber
        {
            get { return _PageNumber; }
            set { _PageNumber = value; }
        }

        /// <summary>
        /// record count per page
        /// </summary>
        private int _PageSize;

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        /// <summary>
        /// result row number
        /// </summary>
        private int _RecordCount;

        public int RecordCount
        {
            get { return _RecordCount; }
            set { _RecordCount = value; }
        }

        /// <summary>
        /// data returned
        /// </summary>
        private List<JobMemberSearchItemDTO> _Jobs;

        public List<JobMemberSearchItemDTO> Jobs
        {
            get { return _Jobs; }
            set { _Jobs = value; }
        }

        #region Internal Class
        public class JobMemberSearchItemDTO
        {
            /// <summary>
            /// job id
            /// </summary>
            private int _JobID;

            public int JobID
            {
                get { return _JobID; }
                set { _JobID = value; }
            }

            /// <summary>
            /// job number
            /// </summary>
            private string _JobNo;

            public string JobNo
            {
                get { return _JobNo; }
                set { _JobNo = value; }
            }

            /// <summary>
            /// project id
            /// </summary>
            private string _ProjectID;

            public string ProjectID
            {
                get { return _ProjectID; }
                set { _ProjectID = value; }
            }

            /// <summary>
            /// address search performed on
            /// </summary>
            private string _Address;

            public string Address
            {
                get { return _Address; }
                set { _Address = value; }
            }

            /// <summary>
            /// status
            /// </summary>
            private string _Status;

            public string Status
            {
                get { return _Status; }
                set { _Status = value; }
            }
        } 
        #endregion

        /// <summary>
        /// Convert search results to JQGridDTO
        /// </summary>
        /// <returns>JQGridDTO</returns>
        public JQGridDTO ParseToJQGrid()
        {
            if (Jobs == null || Jobs.Count == 0)
                return JQGridDTO.Empty();

            var result = new List<GridRow>();
            foreach (var RawRow in Jobs)
            {
                var cell = new List<string>();
                cell.Add(string.Format("{0}", RawRow.JobID.ToString()));
                cell.Add(string.Format("{0}", RawRow.JobNo));
                cell.Add(string.Format("{0}", RawRow.ProjectID));
                cell.Add(string.Format("{0}", RawRow.Address));
                cell.Add(string.Format("{0}", RawRow.Status));
                result.Add(new GridRow(){ id = RawRow.JobID, cell = cell });
            }

            JQGridDTO grid = new JQGridDTO();
            grid.rows = result;
            grid.page = PageNumber;
            grid.records = RecordCount;
            grid.total = (int)Math.Round(Math.Truncate((double)(RecordCount + PageSize) / PageSize));
            return grid;
        }
    }
}
