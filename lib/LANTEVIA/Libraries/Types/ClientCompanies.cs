namespace LANTEVIA.Libraries.Types
{
    /// <summary>
    /// Client company IDs with a meaning of their own; None (0) is "no client" in drop-down lists
    /// </summary>
    public enum ClientCompanies
    {
        None = 0
    }
}
