using System;
using System.Globalization;

namespace EasyLinkGlobals
{
    /// <summary>
    /// General static helpers
    /// </summary>
    public static class GeneralStatic
    {
        /// <summary>
        /// ISO 8601 week number (weeks start on Monday, week 1 holds the first Thursday)
        /// </summary>
        public static int GetISOWeek(DateTime date)
        {
            return ISOWeek.GetWeekOfYear(date);
        }
    }
}
