using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Config
{
    public class ScheduledExtractDTO : IParseToBaseJSON
    {
        public EHASystemTask SystemTask { get; set; }
        public ReportGenerationSettings Settings { get; set; }
        public List<ScheduledExtractControlDTO> Controls { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON ()
        {
            var data = new DataTransferBaseJSON();
            // store report settings
            data.Data.Add("ScheduledExtractID", this.SystemTask.ID);
            data.Data.Add("Status", this.SystemTask.Status);
            data.Data.Add("TemplateID", this.Settings.DTSSuperType);
            data.Data.Add("TransferTypeID", this.Settings.TransferTypeID);
            data.Data.Add("IsCSV", this.Settings.ExtractAsCSV);
            data.Data.Add("Name", this.SystemTask.Name);
            data.Data.Add("ListOrder", this.SystemTask.ListOrder);
            data.Data.Add("Filename", this.Settings.FileName);
            data.Data.Add("AddDateToFilename", this.Settings.RunDateInFilename);
            data.Data.Add("FrequencyID", this.Settings.ExtractFrequencyID);
            data.Data.Add("DayOfWeekID", this.Settings.ExtractDayOfWeekID == null ? -1 : this.Settings.ExtractDayOfWeekID.Value);
            data.Data.Add("DayNumber", this.Settings.ExtractDay == null ? 0 : this.Settings.ExtractDay.Value);
            data.Data.Add("DistributionID", this.Settings.DistributionHandlerID == null ? 0 : this.Settings.DistributionHandlerID.Value);
            data.Data.Add("DistributionFolder", string.IsNullOrWhiteSpace(this.Settings.DistributionFolder) ? string.Empty : this.Settings.DistributionFolder);
            data.Data.Add("StartDateOffset", this.Settings.ExtractQueryStartDateOffset < 0 ? (0-this.Settings.ExtractQueryStartDateOffset) : this.Settings.ExtractQueryStartDateOffset);
            data.Data.Add("StartDateRangeID", this.Settings.ExtractQueryStartDateID);
            data.Data.Add("DateRangeMultiplier", this.Settings.ExtractQueryDurationRangeMultiplier);
            data.Data.Add("DateDurationID", this.Settings.ExtractQueryDurationID);
            data.Data.Add("Controls", this.Controls);
            // return success
            data.Status = true;
            return data;
        }
    }
}
