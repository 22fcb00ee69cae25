using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin
{
    public class ProductMessageConfigurationSummaryDTO : IParseJQGrid

    {

        #region Backing Fields

        private int _PageNumber;
        private int _PageSize;
        private int _RecordCount;
        private List<ConfigurationItem> _Items;

        #endregion
        public ProductMessageConfigurationSummaryDTO()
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

        public List<ConfigurationItem> Items
        {
            get
            {
                return _Items;
            }
            set
            {
                _Items = value;
            }
        }
        #endregion

        public JQGridDTO ParseToJQGrid()
        {
            if (Items == null) throw new NullReferenceException("No Product Message Configuration Data to serialise to JQ Grid");

            List<GridRow> jQGridRows = new List<GridRow>();

            foreach (ConfigurationItem thisConfigurationItem in Items)
            {
                List<string> cellCollection = new List<string>()
                {
                    string.Format("{0}", thisConfigurationItem.ID),
                    string.Format("{0}", thisConfigurationItem.TemplateID),
                    string.Format("{0}", thisConfigurationItem.ClientCompanyID),
                    string.Format("{0}", string.IsNullOrWhiteSpace(thisConfigurationItem.ClientCompany)? "All Clients": thisConfigurationItem.ClientCompany),
                    string.Format("{0}", thisConfigurationItem.EventName),
                    string.Format("{0}", thisConfigurationItem.TemplateName),
                    string.Format("{0}", thisConfigurationItem.IsReadOnly),
                    string.Format("{0}", thisConfigurationItem.IsReadOnly)
                };

                jQGridRows.Add(new GridRow()
                {
                    id = thisConfigurationItem.ID,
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

        public class ConfigurationItem
        {

            #region Backing
            private int _ID;
            private string _TemplateName;
            private int _TemplateID;
            private string _EventName;
            private int? _ClientCompanyID;
            private string _ClientCompany;
            private bool _IsReadOnly;
            #endregion

            public ConfigurationItem()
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

            public string TemplateName
            {
                get
                {
                    return _TemplateName;
                }
                set
                {
                    _TemplateName = value;
                }
            }

            public int TemplateID
            {
                get
                {
                    return _TemplateID;
                }
                set
                {
                    _TemplateID = value;
                }
            }

            public string EventName
            {
                get
                {
                    return _EventName;
                }
                set
                {
                    _EventName = value;
                }
            }

            public int? ClientCompanyID
            {
                get
                {
                    return _ClientCompanyID;
                }
                set
                {
                    _ClientCompanyID = value;
                }
            }

            public string ClientCompany
            {
                get
                {
                    return _ClientCompany;
                }
                set
                {
                    _ClientCompany = value;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return _IsReadOnly;
                }
                set
                {
                    _IsReadOnly = value;
                }
            }
            #endregion
        }

    }
}
