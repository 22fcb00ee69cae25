using System.Collections.Generic;

namespace EasyLinkBusiness.DTO
{
    public class JQGridDTO
    {
        private int mTotal;
        private int mPage;
        private int mRecords;
        private List<GridRow> mRows;
        private List<GridRow> mColumns;

        public int total
        {
            get { return mTotal; }
            set { mTotal = value; }
        }

        public int page
        {
            get { return mPage; }
            set { mPage = value; }
        }

        public int records
        {
            get { return mRecords; }
            set { mRecords = value; }
        }

        public List<GridRow> rows
        {
            get { return mRows; }
            set { mRows = value; }
        }

        public List<GridRow> columns
        {
            get { return mColumns; }
            set { mColumns = value; }
        }

        public static JQGridDTO Empty()
        {
            JQGridDTO emptyGrid = new JQGridDTO();
            emptyGrid.mPage = 0;
            emptyGrid.mRecords = 0;
            emptyGrid.mColumns = new List<GridRow>();
            emptyGrid.mRows = new List<GridRow>();
            emptyGrid.mTotal = 0;
            return emptyGrid;
        }
    }
}
