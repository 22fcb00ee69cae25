using EasyLinkBusiness.DTO.EasyBuild;
using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SuburbCategorisationGridDTO : IParseJQGrid
    {
        public int PageNumber { get; set; }
        public int RecordCount { get; set; }
        public int PageSize { get; set; }
        public List<SimpleSuburb> PageSuburbData { get; set; }
        //Key 1 : Item1 = TypeID, Item2 = SuburbID; Value = CategoryName
        public SortedList<Tuple<int,int>,string> PageLookupSuburbCategories { get; set; }
        public List<int> ViewableCategoryTypeIDs { get; set; }

        public JQGridDTO ParseToJQGrid()
        {
            var jqGridDTO = new List<GridRow>();
            foreach (var item in PageSuburbData)
            {
                var rowToAdd = new List<string>();
                rowToAdd.Add(string.Format("{0}", item.ID));
                rowToAdd.Add(string.Format("{0}", item.Name));
                rowToAdd.Add(string.Format("{0}", item.StateName));
                rowToAdd.Add(string.Format("{0}", item.Postcode));
                foreach (var typeID in ViewableCategoryTypeIDs)
                {
                    rowToAdd.Add(string.Format("{0}", GetCategory(item.ID, typeID)));
                }

                jqGridDTO.Add(new GridRow()
                {
                    id = item.ID,
                    cell = rowToAdd
                });
            }
            var gridDto = new JQGridDTO();
            gridDto.rows = jqGridDTO;
            gridDto.page = PageNumber;
            gridDto.records = RecordCount;
            gridDto.total = (Int32)Math.Round(Math.Truncate((double)(RecordCount + PageSize - 1) / (double)PageSize));
            return gridDto;
        }

        private string GetCategory(int suburbID, int typeID)
        {
            if (PageLookupSuburbCategories != null)
            {
                var potentialKey = Tuple.Create<int, int>(typeID, suburbID);
                var categoryName = string.Empty;
                if (PageLookupSuburbCategories.TryGetValue(potentialKey, out categoryName))
                {
                    return categoryName;
                }
            }
            return string.Empty;
        }

        public class SuburbCategorisationRawItem
        {
            public int SuburbID { get; set; }
            public int CategoryTypeID { get; set; }
            public string CategoryName { get; set; }
        }
    }
}
