using EasyLinkGlobals;

namespace JLG.Libraries.Types
{
    /// <summary>
    /// Client product type IDs as int constants (for switch on ClientProductTypeID)
    /// </summary>
    public static class CPT
    {
        public const int ApprovedPart = (int)EnumFileHandling.ClientProductType.ApprovedPart;
        public const int CompositeProduct = (int)EnumFileHandling.ClientProductType.CompositeProduct;
        public const int NamedService = (int)EnumFileHandling.ClientProductType.NamedService;
        public const int ServiceFee = (int)EnumFileHandling.ClientProductType.ServiceFee;
    }

    /// <summary>
    /// Work type IDs given to client products by product type
    /// </summary>
    public static class CPLT
    {
        /// <summary>
        /// Work type of a named service product: scheduled work (MenuEHAWorkType 2)
        /// </summary>
        public const int ServiceNamed = 2;
    }
}
