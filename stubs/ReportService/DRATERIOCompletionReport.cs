// Stand-in for the report service client (EasyLinkReport.Services): the report service cannot be reached here.
using System.Collections.Generic;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkReport.Services
{
    /// <summary>
    /// What the completion report is made from
    /// </summary>
    public class CompletionReportSettings
    {
        public object args { get; set; }
        public int employeeID { get; set; }
        public string jlgUtilitiesURL { get; set; }
        public string reportName { get; set; }
        public bool saveToJob { get; set; }
        public int sessionID { get; set; }
        public int userID { get; set; }
    }

    /// <summary>
    /// The DRATERIO job completion report. Nothing is sent: each request is recorded in Sent and answered
    /// with NextReport as Data["Report"] (no report, Status false, unless a test sets one)
    /// </summary>
    public class DRATERIOCompletionReport
    {
        public static readonly List<CompletionReportSettings> Sent = new List<CompletionReportSettings>();

        public static object NextReport;

        private readonly CompletionReportSettings mSettings;

        public DRATERIOCompletionReport(CompletionReportSettings settings)
        {
            mSettings = settings;
        }

        public DataTransferBaseJSON GetReport()
        {
            Sent.Add(mSettings);
            DataTransferBaseJSON result = DataTransferBaseJSON.CreateNewTransferBase();
            if (NextReport != null)
            {
                result.Status = true;
                result.Data.Add("Report", NextReport);
            }
            return result;
        }
    }
}
