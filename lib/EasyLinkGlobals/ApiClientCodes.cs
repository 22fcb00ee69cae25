namespace EasyLinkGlobals
{
    /// <summary>
    /// Client company IDs of the API clients that have client specific product behaviour.
    /// SYNOTIA is 1373 (JobDetails.GetExternalInterfaceType); the IDs of the others are not
    /// known from the code, so they hold values no client company row has until configured.
    /// </summary>
    public static class ApiClientCodes
    {
        public const int CLIENTCODE_SYNOTIA = 1373;
        public const int CLIENTCODE_BRARETRA_QF = -101;
        public const int CLIENTCODE_ZENNONO = -102;
        public const int CLIENTCODE_JALREBEX = -103;
        public const int CLIENTCODE_GARDEVEL = -104;
    }
}
