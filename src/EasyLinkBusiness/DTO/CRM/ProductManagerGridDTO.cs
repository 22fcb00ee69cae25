using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.CRM
{
    public class ProductManagerGridDTO : IParseJQGrid
    {

        public ProductManagerGridDTO()
        {

        }

        public List<ProductManagerGridItemDTO> Managers { get; set; }
        public int RecordCount { get; set; }
        public int PageSize { get; set; }
        public int PageNumber { get; set; }

        public JQGridDTO ParseToJQGrid()
        {

            if (Managers == null || Managers.Count == 0) return JQGridDTO.Empty();

            List<GridRow> rows = new List<GridRow>();

            foreach (var m in Managers)
            {
                List<string> row = new List<string>();

                row.Add($"{m.ID.ToString()}");
                row.Add($"{m.Name}");
                row.Add($"{m.Email}");
                row.Add($"{m.Code}");
                row.Add($"{m.Status}");

                rows.Add(new GridRow { id = m.ID, cell = row });
            }


            return new JQGridDTO
            {
                rows = rows,
                page = PageNumber,
                records = RecordCount,
                total = checked((int)Math.Round(Math.Truncate((double)(RecordCount + PageSize) / (double)PageSize)))
            };

        }

        public class ProductManagerGridItemDTO
        {
            public ProductManagerGridItemDTO()
            {
            }

            public int ID { get; set; }
            public string Name { get; set; }
            public string Email { get; set; }
            public string Code { get; set; }
            public string Status { get; set; }
        }
    }
}
