// Stand-in for the report service client (EasyLinkReport.Services): the report service cannot be reached here.
using System.Collections.Generic;
using System.Text;
using EasyLinkBusiness.DTO.JSON;
using Newtonsoft.Json;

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
    /// The DRATERIO job completion report. Nothing is sent: each request is recorded in Sent and answered, as the
    /// service does, with the report as Data["Report"]: a small text document of the report's name and its arguments
    /// (the job and its completion). A test may set NextResult to answer otherwise
    /// </summary>
    public class DRATERIOCompletionReport
    {
        public static readonly List<CompletionReportSettings> Sent = new List<CompletionReportSettings>();

        public static DataTransferBaseJSON NextResult;

        private readonly CompletionReportSettings mSettings;

        public DRATERIOCompletionReport(CompletionReportSettings settings)
        {
            mSettings = settings;
        }

        public DataTransferBaseJSON GetReport()
        {
            lock (Sent) Sent.Add(mSettings);
            if (NextResult != null)
                return NextResult;
            DataTransferBaseJSON result = DataTransferBaseJSON.CreateNewTransferBase();
            result.Status = true;
            result.Data.Add("Report", Encoding.UTF8.GetBytes(mSettings.reportName + "\n" + JsonConvert.SerializeObject(mSettings.args, Formatting.Indented)));
            return result;
        }
    }
}
