using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace EasyLinkGlobals
{
    /// <summary>
    /// General helpers shared by the EasyLink applications
    /// </summary>
    public static class Functions
    {
        private static readonly Regex mEmailRegex = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$",
            RegexOptions.Compiled);

        /// <summary>
        /// An empty key list (one int column "ID"), the shape of the table-valued key list parameters
        /// </summary>
        public static DataTable CreateKeyList()
        {
            DataTable keyList = new DataTable("KeyList");
            keyList.Columns.Add(new DataColumn("ID", typeof(int)));
            return keyList;
        }

        /// <summary>
        /// An empty foreign key list (int columns "ID" and "ForeignID")
        /// </summary>
        public static DataTable CreateForeignKeyList()
        {
            DataTable keyList = new DataTable("ForeignKeyList");
            keyList.Columns.Add(new DataColumn("ID", typeof(int)));
            keyList.Columns.Add(new DataColumn("ForeignID", typeof(int)));
            return keyList;
        }

        public static DataTable BuildKeyList(List<int> items)
        {
            DataTable keyList = CreateKeyList();

            if (items != null)
            {
                foreach (int item in items)
                {
                    DataRow row = keyList.NewRow();
                    row["ID"] = item;
                    keyList.Rows.Add(row);
                }
                keyList.AcceptChanges();
            }

            return keyList;
        }

        public static DataTable BuildForeignKeyList(Dictionary<int, int> items)
        {
            DataTable keyList = CreateForeignKeyList();

            if (items != null)
            {
                foreach (KeyValuePair<int, int> item in items)
                {
                    DataRow row = keyList.NewRow();
                    row["ID"] = item.Key;
                    row["ForeignID"] = item.Value;
                    keyList.Rows.Add(row);
                }
                keyList.AcceptChanges();
            }

            return keyList;
        }

        /// <summary>
        /// Formats a time of day held as a TimeSpan with a DateTime format string (e.g. "h:mm tt", "HH:mm")
        /// </summary>
        public static string FormatTimespan(this TimeSpan value, string format)
        {
            long ticks = value.Ticks % TimeSpan.TicksPerDay;
            if (ticks < 0) ticks += TimeSpan.TicksPerDay;

            return new DateTime(ticks).ToString(string.IsNullOrEmpty(format) ? "HH:mm" : format);
        }

        /// <summary>
        /// Escapes single quotes and surrounds the value with single quotes, for building SQL text
        /// </summary>
        public static string EscapeAndSurroundInSingleQuotes(string value, bool nullWhenEmpty)
        {
            if (string.IsNullOrEmpty(value))
            {
                return nullWhenEmpty ? "NULL" : "''";
            }

            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// The first date on or after the start date that falls on the given day of the week
        /// </summary>
        public static DateTime GetNext(DayOfWeek day, DateTime startDate)
        {
            int daysToAdd = ((int)day - (int)startDate.DayOfWeek + 7) % 7;
            return startDate.AddDays(daysToAdd);
        }

        /// <summary>
        /// The next list order after the current maximum, in steps of ten
        /// </summary>
        public static int GetNextListOrder(int currentMaxListOrder)
        {
            return checked((int)Math.Round(Math.Round(currentMaxListOrder / 10d) + 1) * 10);
        }

        public static bool IsEmailAddress(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return false;
            return mEmailRegex.IsMatch(value.Trim());
        }

        /// <summary>
        /// Rates a password on the PasswordStrength scale (Blank 0 .. VeryStrong 5): under 4 characters is
        /// VeryWeak, otherwise one point each for length 8+, length 12+, a digit, mixed case and a symbol
        /// </summary>
        public static Enums.PasswordStrength RatePassword(string password)
        {
            int score;

            if (string.IsNullOrEmpty(password))
            {
                score = 0;
            }
            else if (password.Length < 4)
            {
                score = 1;
            }
            else
            {
                score = 0;
                if (password.Length >= 8) score++;
                if (password.Length >= 12) score++;
                if (password.Any(char.IsDigit)) score++;
                if (password.Any(char.IsLower) && password.Any(char.IsUpper)) score++;
                if (password.Any(c => !char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c))) score++;
            }

            return (Enums.PasswordStrength)Math.Max(score, string.IsNullOrEmpty(password) ? 0 : 1);
        }
    }
}
