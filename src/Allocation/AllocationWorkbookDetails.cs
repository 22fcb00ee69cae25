using System;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    public class AllocationWorkbookDetails : EasyLinkBusiness.DTO.JSON.IParseToBaseJSON
    {
        private Models.EHAAllocationWorkbook _Workbook;
        private string _StatusName;
        private string _DownloadedBy;
        private string _UploadedBy;
        private int _MaxAgeThreshold;
        private string _CancelledBy;
        private Nullable<DateTime> _Cancelled;

        public AllocationWorkbookDetails()
        { }

        public Models.EHAAllocationWorkbook Workbook
        {
            get { return this._Workbook; }
            set { this._Workbook = value; }
        }

        public string StatusName
        {
            get { return this._StatusName; }
            set { this._StatusName = value; }
        }

        public string DownloadedBy
        {
            get { return this._DownloadedBy; }
            set { this._DownloadedBy = value; }
        }

        public string UploadedBy
        {
            get { return this._UploadedBy; }
            set { this._UploadedBy = value; }
        }

        public int MaxAgeThreshold
        {
            get { return this._MaxAgeThreshold; }
            set { this._MaxAgeThreshold = value; }
        }

        public string CancelledBy
        {
            get { return this._CancelledBy; }
            set { this._CancelledBy = value; }
        }

        public Nullable<DateTime> Cancelled
        {
            get { return this._Cancelled; }
            set { this._Cancelled = value; }
        }

        public DTO.JSON.DataTransferBaseJSON ParseToBaseJSON()
        {
            if (this.Workbook == null) { throw new NullReferenceException("Cannot parse Workbook to JSON because it is empty"); }

            var oDownloadSettings = WorkbookDownloadSettingsExternalDTO.Deserialise(this.Workbook.DownloadSettings);

            var oJson = new DTO.JSON.DataTransferBaseJSON();
            oJson.Status = true;

            oJson.Data.Add("WorkbookID", this.Workbook.ID);
            oJson.Data.Add("WorkbookFilename", this.Workbook.Filename);
            oJson.Data.Add("Downloaded", this.Workbook.Downloaded.ToString("dd MMM yyyy hh:mm tt"));
            oJson.Data.Add("DownloadedBy", this.DownloadedBy);
            oJson.Data.Add("Status", this.StatusName);
            oJson.Data.Add("IsAllocationBooklet", oDownloadSettings.IsBooklet ? "Yes" : "No");

            if (!oDownloadSettings.IsBooklet)
            {
                oJson.Data.Add("ForUpload", oDownloadSettings.ForUpload ? "Yes" : "No");

                var oUploadDueDate = this.Workbook.Downloaded.AddDays(this.MaxAgeThreshold);
                oJson.Data.Add("UploadDueDate", oUploadDueDate.ToString("dd MMM yyyy"));

                var oUploadDueDateNext = new DateTime(oUploadDueDate.Year, oUploadDueDate.Month, oUploadDueDate.Day, 23, 59, 59);
                oJson.Data.Add("CanStillBeUploaded", DateTime.Compare(DateTime.Now, oUploadDueDateNext) > 0 ? "No" : "Yes");

                oJson.Data.Add("UploadAttempted", this.Workbook.UploadedByID.HasValue ? "Yes" : "No");
                oJson.Data.Add("UploadSuccessful", this.Workbook.UploadBinaryID.HasValue ? "Yes" : "No");
                oJson.Data.Add("Uploaded", this.Workbook.Uploaded.HasValue ? this.Workbook.Uploaded.Value.ToString("dd MMM yyyy hh:mm tt") : string.Empty);
                oJson.Data.Add("UploadedBy", string.IsNullOrWhiteSpace(this.UploadedBy) ? string.Empty : this.UploadedBy);

                var oImplementationWithEffect = string.Empty;
                if (this.Workbook.UploadWEF.HasValue)
                {
                    oImplementationWithEffect = this.Workbook.UploadWEF.Value.ToString("dd MMM yyyy") + " between " + this.Workbook.UploadWEF.Value.ToString("h tt") + " and " + this.Workbook.UploadWEF.Value.AddHours(1).ToString("h tt");
                }
                oJson.Data.Add("ImplementationWithEffect", oImplementationWithEffect);

                oJson.Data.Add("AdvisorySent", this.Workbook.AdvisorySent ? "Yes" : "No");
                oJson.Data.Add("Implemented", this.Workbook.StatusID == (int)EasyLinkGlobals.Enums.AllocationWorkbookStatus.Implemented ? "Yes" : "No");
                oJson.Data.Add("IsCancelled", this.Workbook.StatusID == (int)EasyLinkGlobals.Enums.AllocationWorkbookStatus.Cancelled ? "Yes" : "No");
                oJson.Data.Add("CancelledBy", string.IsNullOrWhiteSpace(this.CancelledBy) ? string.Empty : this.CancelledBy);
                oJson.Data.Add("Cancelled", this.Cancelled.HasValue ? this.Cancelled.Value.ToString("dd MMM yyyy hh:mm tt") : string.Empty);

                if (this.Workbook.StatusID == (int)EasyLinkGlobals.Enums.AllocationWorkbookStatus.Implemented || this.Workbook.StatusID == (int)EasyLinkGlobals.Enums.AllocationWorkbookStatus.Uploaded)
                {
                    oJson.Data["CanStillBeUploaded"] = "No";
                }
            }

            return oJson;
        }
    }
}
