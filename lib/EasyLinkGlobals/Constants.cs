namespace EasyLinkGlobals
{
    /// <summary>
    /// Fixed codes stored in the EasyLink database
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Job completion (incident) code of a cancelled job
        /// </summary>
        public const string INCIDENT_CODE_CANCELLED = "CANCEL";

        /// <summary>
        /// Job completion (incident) code of a job that dropped out
        /// </summary>
        public const string INCIDENT_CODE_DROP_OUT = "DROPOUT";
    }
}
