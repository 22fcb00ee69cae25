using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.cp.ClientSuburb
{
    public class UpdateClientSuburbsDTO : EasyLinkBusiness.DTO.JSON.IParseToBaseJSON
    {
        public bool InvalidDate { get; set; }

        public int AddedNew { get; set; }

        public int SkippedNew { get; set; }

        public UpdateClientSuburbsDTO()
        {
            this.InvalidDate = false;
            this.AddedNew = 0;
            this.SkippedNew = 0;
        }

        public EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON ParseToBaseJSON()
        {
            EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON res = new EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON();
            res.Status = true;
            res.Data.Add("ValidationErrors", false);
            if (this.InvalidDate)
            {
                res.Data["ValidationErrors"] = true;
                res.ErrorMessages.Add("valEditClientSuburbNoDate", "With Effect Date is not an acceptable date format");
                res.ErrorMessages.Add("valAddNewClientSuburbNoDate", "With Effect Date is not an acceptable date format");
            }
            res.Data.Add("AddedNew", (this.AddedNew > 0 || this.SkippedNew > 0));
            res.Data.Add("NewSuburbs", this.AddedNew);
            res.Data.Add("SkippedSuburbs", this.SkippedNew);
            return res;
        }
    }

    public class SuburbSearchGridDTO : IParseJQGrid
    {
        public int PageNumber { get; set; }

        public int RecordCount { get; set; }

        public int PageSize { get; set; }

        public List<EasyLinkBusiness.DTO.EasyBuild.SimpleSuburb> PageData { get; set; }

        public SuburbSearchGridDTO()
        {
        }

        public JQGridDTO ParseToJQGrid()
        {
            List<GridRow> rows = new List<GridRow>();
            foreach (EasyLinkBusiness.DTO.EasyBuild.SimpleSuburb qsub in this.PageData)
            {
                List<string> cellValues = new List<string>() {
                  string.Format("{0}", qsub.ID),
                  string.Format("{0}", qsub.Name),
                  string.Format("{0}", qsub.StateName),
                  string.Format("{0}", qsub.Postcode)
          };
                rows.Add(new GridRow() { id = qsub.ID, cell = cellValues });
            }
            JQGridDTO gridDTO = new JQGridDTO();
            gridDTO.rows = rows;
            gridDTO.page = this.PageNumber;
            gridDTO.records = this.RecordCount;
            gridDTO.total = Convert.ToInt32(Math.Round(Math.Truncate((double)(this.RecordCount + this.PageSize - 1) / (double)this.PageSize)));
            return gridDTO;
        }
    }
}
