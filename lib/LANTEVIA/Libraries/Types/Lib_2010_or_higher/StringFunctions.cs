namespace LANTEVIA.Libraries.Types.Lib_2010_or_higher.StringFunctions
{
    /// <summary>
    /// VB style string helpers as extension methods
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The leftmost length characters (the whole string when shorter, empty for null), like VB Left()
        /// </summary>
        public static string Left(this string value, int length)
        {
            if (value == null || length <= 0) return string.Empty;
            return value.Length <= length ? value : value.Substring(0, length);
        }
    }
}
