namespace EasyLinkBusiness.DTO.cp.ClientSuburb
{
    using System;
    using System.Collections.Generic;

    using EasyLinkGlobals;
    using EasyLinkBusiness.CRMData;

    public class ClientSuburbGridDTO : IParseJQGrid
    {
        private int _PageNumber;
        private int _RecordCount;
        private int _PageSize;
        private List<vw_SuburbClientSuburb> _DisplayPage;

        public ClientSuburbGridDTO()
        {
        }

        public int PageNumber
        {
            get { return _PageNumber; }
            set { _PageNumber = value; }
        }

        public int RecordCount
        {
            get { return _RecordCount; }
            set { _RecordCount = value; }
        }

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        public List<vw_SuburbClientSuburb> DisplayPage
        {
            get { return _DisplayPage; }
            set { _DisplayPage = value; }
        }

        public JQGridDTO ParseToJQGrid()
        {
            List<GridRow> gridRows = new List<GridRow>();
            foreach (vw_SuburbClientSuburb cClientSuburb in DisplayPage) {
                List<String> cells = new List<string>() {     
                    String.Format("{0}",cClientSuburb.ID),
                    String.Format("{0}",cClientSuburb.SuburbName),
                    String.Format("{0}",cClientSuburb.StateName),
                    String.Format("{0}",cClientSuburb.PostCode),
                    String.Format("{0}",cClientSuburb.CoveredWEF.ToString("dd MMM yyyy"))
                };
                gridRows.Add(new GridRow() { id = cClientSuburb.ID, cell = cells });
            }
            JQGridDTO jsonData = new JQGridDTO();
            jsonData.rows = gridRows;
            jsonData.page = PageNumber;
            jsonData.records = RecordCount;
            jsonData.total = Convert.ToInt32(Math.Round(Math.Truncate((Convert.ToDecimal(RecordCount) + Convert.ToDecimal(PageSize - 1)) / Convert.ToDecimal(PageSize))));
            return jsonData;
        }

    }
}
