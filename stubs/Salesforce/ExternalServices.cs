// Stand-in for the Salesforce client (EasyLinkExternalInterfaces.ExternalServices): Salesforce cannot be reached here.
using System.Collections.Generic;

namespace EasyLinkExternalInterfaces
{
    /// <summary>
    /// Calls to the client's Salesforce system. Nothing is sent: each call is recorded in Sent and answered
    /// with NextResult (an error text unless a test sets it; an empty string means success)
    /// </summary>
    public static class ExternalServices
    {
        public static readonly List<string[]> Sent = new List<string[]>();

        public static string NextResult = "Salesforce stand-in: not sent";

        public static string UpdateJobTechnician(string externalJobID, string externalUserID, string externalVendorID)
        {
            Sent.Add(new[] { "UpdateJobTechnician", externalJobID, externalUserID, externalVendorID });
            return NextResult;
        }
    }
}
