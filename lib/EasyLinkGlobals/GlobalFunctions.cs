using System;
using System.Text;

namespace EasyLinkGlobals
{
    /// <summary>
    /// Text, exception and time zone helpers
    /// </summary>
    public static class GlobalFunctions
    {
        /// <summary>
        /// "JobTypeGroup" becomes "Job Type Group"
        /// </summary>
        public static string FormatCamelCaseToWords(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;

            StringBuilder result = new StringBuilder(value.Length * 2);
            result.Append(value[0]);
            for (int i = 1; i < value.Length; i++)
            {
                if (char.IsUpper(value[i]) && value[i - 1] != ' ')
                    result.Append(' ');
                result.Append(value[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// The messages of an exception and its inner exceptions, followed by the stack trace of the outer one
        /// </summary>
        public static string GetExceptionDetail(Exception ex)
        {
            if (ex == null) return string.Empty;

            StringBuilder detail = new StringBuilder();
            Exception current = ex;
            while (current != null)
            {
                if (detail.Length > 0) detail.Append(" ---> ");
                detail.Append(current.GetType().Name).Append(": ").Append(current.Message);
                current = current.InnerException;
            }

            if (!string.IsNullOrEmpty(ex.StackTrace))
            {
                detail.Append(Environment.NewLine).Append(ex.StackTrace);
            }

            return detail.ToString();
        }

        /// <summary>
        /// Converts a server timestamp into the time zone with the given id (Windows or IANA id).
        /// The timestamp is returned unchanged when the id is blank or unknown.
        /// </summary>
        public static DateTime ConvertTimestampToAnotherTimezone(DateTime timestamp, string timezoneInfoID)
        {
            if (string.IsNullOrWhiteSpace(timezoneInfoID)) return timestamp;

            TimeZoneInfo destination;
            try
            {
                destination = TimeZoneInfo.FindSystemTimeZoneById(timezoneInfoID.Trim());
            }
            catch (TimeZoneNotFoundException)
            {
                return timestamp;
            }
            catch (InvalidTimeZoneException)
            {
                return timestamp;
            }

            DateTime converted = TimeZoneInfo.ConvertTime(timestamp, destination);
            return DateTime.SpecifyKind(converted, DateTimeKind.Unspecified);
        }
    }
}
