using System.Collections.Generic;

using HtmlAgilityPack;

namespace EasyLinkBusiness.DTO
{
    public class GridRow
    {
        private int mRowID;
        private List<string> mCell;

        public int id
        {
            get { return mRowID; }
            set { mRowID = value; }
        }

        public List<string> cell
        {
            get { return mCell; }
            set { mCell = value; }
        }
    }
}
