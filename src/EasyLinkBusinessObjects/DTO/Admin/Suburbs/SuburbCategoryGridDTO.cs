using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SuburbCategoryGridDTO : IParseJQGrid

    {

        #region Backing Fields

        private int _PageNumber;
        private int _RecordCount;
        private int _PageSize;
        private List<SuburbCategoryGridDTOItem> _SourceData;

        #endregion
        public SuburbCategoryGridDTO()
        {
        }

        #region Properties
        public int PageNumber
        {
            get
            {
                return _PageNumber;
            }
            set
            {
                _PageNumber = value;
            }
        }

        public int RecordCount
        {
            get
            {
                return _RecordCount;
            }
            set
            {
                _RecordCount = value;
            }
        }

        public int PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
            }
        }

        public List<SuburbCategoryGridDTOItem> SourceData
        {
            get
            {
                return _SourceData;
            }
            set
            {
                _SourceData = value;
            }
        }
        #endregion

        public JQGridDTO ParseToJQGrid()
        {
            List<GridRow> jQGridRows = new List<GridRow>();

            foreach (SuburbCategoryGridDTOItem thisItem in SourceData)
            {
                List<string> cellCollection = new List<string>()
                {
                    string.Format("{0}", thisItem.ID),
                    string.Format("{0}", thisItem.Name),
                    string.Format("{0}", thisItem.SuburbsUsing)
                };

                jQGridRows.Add(new GridRow()
                {
                    id = thisItem.ID,
                    cell = cellCollection
                });
            }

            JQGridDTO jQGridDTO = new JQGridDTO
            {
                rows = jQGridRows,
                page = PageNumber,
                records = RecordCount,
                total = checked((int)Math.Round(Math.Truncate((double)(RecordCount + PageSize - 1) / (double)PageSize)))
            };

            return jQGridDTO;
        }

        public class SuburbCategoryGridDTOItem
        {

            #region Backing
            private int _ID;
            private string _Name;
            private int _SuburbsUsing;
            private int _TypeID;
            #endregion

            public SuburbCategoryGridDTOItem()
            {
            }

            #region Properties
            public int ID
            {
                get
                {
                    return _ID;
                }
                set
                {
                    _ID = value;
                }
            }

            public string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    _Name = value;
                }
            }

            public int SuburbsUsing
            {
                get
                {
                    return _SuburbsUsing;
                }
                set
                {
                    _SuburbsUsing = value;
                }
            }

            public int TypeID
            {
                get { return _TypeID; }
                set
                {
                    _TypeID = value;
                }
            }
            #endregion
        }


    }
}
