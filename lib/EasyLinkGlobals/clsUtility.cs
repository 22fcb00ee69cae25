namespace EasyLinkGlobals
{
    /// <summary>
    /// General utility module (only referenced through an alias; no member is used)
    /// </summary>
    public static class clsUtility
    {
    }
}
