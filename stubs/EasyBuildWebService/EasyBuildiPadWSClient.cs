// Stand-in for the EasyBuild iPad web service client (EasyBuildWebServiceClient): the web service cannot be reached here.
using System;
using System.Collections.Generic;
using System.Text;
using EasyBuildWebServiceClient.Contracts;

namespace EasyBuildWebServiceClient.Clients
{
    /// <summary>
    /// Client of the EasyBuild iPad web service. Nothing is sent: each call is recorded in Sent and answered, as the
    /// service does, with the job's completion report: a small text document of the job, its completion code and
    /// client product. A test may set NextResponse to answer otherwise
    /// </summary>
    public class EasyBuildiPadWSClient
    {
        public static readonly List<object[]> Sent = new List<object[]>();

        public static ReportResponse NextResponse;

        public ReportResponse ReturnEasyLinkJobCompletionReport(string serviceURL, int jobID, string completionCode, int userID, string clientProduct, bool saveToJob, string password)
        {
            lock (Sent) Sent.Add(new object[] { serviceURL, jobID, completionCode, userID, clientProduct, saveToJob, password });
            string report = "EasyLink job completion report\nJob: " + jobID + "\nCompletion code: " + completionCode + "\nProduct: " + clientProduct;
            return NextResponse ?? new ReportResponse { Status = true, reportBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(report)) };
        }
    }
}

namespace EasyBuildWebServiceClient.Contracts
{
    /// <summary>
    /// A report returned by the web service, base64 encoded
    /// </summary>
    public class ReportResponse
    {
        public bool Status { get; set; }

        public string reportBase64 { get; set; }
    }
}
