// Stand-in for the Salesforce client (EasyLinkExternalInterfaces.ExternalServices): Salesforce cannot be reached here.
using System.Collections.Generic;

namespace EasyLinkExternalInterfaces
{
    /// <summary>
    /// Calls to the client's Salesforce system. Each call is recorded in Sent, and the technician and contractor of
    /// each external job are kept in Technicians. The answer is the service's: an empty string on success, an error
    /// text for a call that names no external job, or NextResult when a test sets it
    /// </summary>
    public static class ExternalServices
    {
        public static readonly List<string[]> Sent = new List<string[]>();

        public static readonly Dictionary<string, string[]> Technicians = new Dictionary<string, string[]>();

        public static string NextResult;

        public static string UpdateJobTechnician(string externalJobID, string externalUserID, string externalVendorID)
        {
            lock (Sent)
            {
                Sent.Add(new[] { "UpdateJobTechnician", externalJobID, externalUserID, externalVendorID });
                if (NextResult != null)
                    return NextResult;
                if (string.IsNullOrWhiteSpace(externalJobID))
                    return "No external job ID given";
                Technicians[externalJobID] = new[] { externalUserID, externalVendorID };
                return string.Empty;
            }
        }
    }
}
