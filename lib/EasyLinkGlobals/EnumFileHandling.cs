namespace EasyLinkGlobals
{
    /// <summary>
    /// Enums of the client product files and screens
    /// </summary>
    public static class EnumFileHandling
    {
        /// <summary>
        /// MenuEHAClientProductType IDs
        /// </summary>
        public enum ClientProductType
        {
            ApprovedPart = 1,
            CompositeProduct = 2,
            NamedService = 3,
            ServiceFee = 4
        }
    }
}
