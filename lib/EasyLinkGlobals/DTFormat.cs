namespace EasyLinkGlobals
{
    /// <summary>
    /// Date and time format strings used for display
    /// </summary>
    public static class DTFormat
    {
        public const string ShortDate = "dd/MM/yyyy";
    }
}
