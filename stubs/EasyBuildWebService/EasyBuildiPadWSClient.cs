// Stand-in for the EasyBuild iPad web service client (EasyBuildWebServiceClient): the web service cannot be reached here.
using System.Collections.Generic;
using EasyBuildWebServiceClient.Contracts;

namespace EasyBuildWebServiceClient.Clients
{
    /// <summary>
    /// Client of the EasyBuild iPad web service. Nothing is sent: each call is recorded in Sent and answered
    /// with NextResponse (no report unless a test sets one)
    /// </summary>
    public class EasyBuildiPadWSClient
    {
        public static readonly List<object[]> Sent = new List<object[]>();

        public static ReportResponse NextResponse;

        public ReportResponse ReturnEasyLinkJobCompletionReport(string serviceURL, int jobID, string completionCode, int userID, string clientProduct, bool saveToJob, string password)
        {
            Sent.Add(new object[] { serviceURL, jobID, completionCode, userID, clientProduct, saveToJob, password });
            return NextResponse ?? new ReportResponse { Status = false };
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
