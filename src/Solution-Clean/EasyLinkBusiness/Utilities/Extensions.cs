using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using EasyLinkGlobals;

using System.Data.Entity.Validation;
using System.Xml.Serialization;

namespace EasyLinkBusiness.Utilities.ExtensionMethods
{
    public static class Extensions
    {

        public static string GetXML(this List<int> idList)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(idList.GetType());
            using (var textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, idList);
                return textWriter.ToString();
            }
        }

        public static bool CouldBePostcode(this string valueUnderTest)
        {
            //if valueUnderTest is exactly 4 digits (i.e. no non-numeric chars) then return True, else return False
            //is this a 4 digit number?
            if (!string.IsNullOrWhiteSpace(valueUnderTest))
            {
                if (valueUnderTest.Length == 4)
                {
                    int tempInt;

                    if (int.TryParse(valueUnderTest, out tempInt))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool IsOKForFilename(this string potentialFileName)
        {
            try
            {
                string tempFilename = Path.GetFileName(potentialFileName);
                string tempPath = Path.GetDirectoryName(potentialFileName);
                return !(tempFilename.Intersect(Path.GetInvalidFileNameChars()).Any()) && !(tempPath.Intersect(Path.GetInvalidPathChars()).Any());
            }
            catch (Exception ex)
            {
                Logging.LogMessage(ex.ToString());
                return false;
            }
        }

        public static string ContentsToString(this List<string> items)
        {
            if (items == null) return null;
            if (!items.Any()) return string.Empty;
            System.Text.StringBuilder retVal = new System.Text.StringBuilder();
            foreach (string item in items)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    retVal.Append(item);
                    retVal.Append(", ");
                }
            }
            if (retVal.Length >= 2)
                retVal.Remove(retVal.Length - 2, 2);
            return retVal.ToString();
        }

        public static int GetQuarter(DateTime seedDate)
        {
            return (seedDate.Month + 2) / 3;
            //Jan, Feb, Mar is Qtr 1
            //Apr, May, Jun is Qtr 2
            //Jul, Aug, Sep is Qtr 3
            //Oct, Nov, Dec is Qtr 4
        }

        public static DateTime GetQuarterStartDate(this DateTime seedDate)
        {
            try
            {
                return new DateTime(seedDate.Year, (GetQuarter(seedDate) - 1) * 3 + 1, 1);
            }
            catch (Exception ex)
            {
                Logging.LogException(new Exception("Seed Date: " + seedDate.ToString(), ex), errorEndPoint: EasyLinkGlobals.Enums.EHAApplication.EasyLink);
                throw;
            }
        }

        public static int DayOfQuarter(this DateTime seedDate)
        {
            return checked((int)Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Day, GetQuarterStartDate(seedDate), seedDate));
        }

        public static DateTime GetPreviousDayOfWeekDate(this DateTime triggerDate, DayOfWeek dow)
        {
            DateTime retVal;
            var dateCountdown = new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
            while (!(dateCountdown.DayOfWeek == dow))
            {
                dateCountdown = dateCountdown.AddDays(-1);
            }
            retVal = new DateTime(dateCountdown.Year, dateCountdown.Month, dateCountdown.Day);
            return retVal;
        }

        public static int GetNextListOrder(this int? currentMaxListOrder)
        {
            if (!currentMaxListOrder.HasValue)
            {
                return 10;
            }
            else
            {
                return checked((int)Math.Round(Math.Round(currentMaxListOrder.Value / 10d) + 1) * 10);
            }
        }

        public static string Between(string source, string findFrom, string findTo)
        {
            string retVal = string.Empty;

            int posFrom = source.IndexOf(findFrom);
            if (posFrom >= 0)
            {
                int posTo = source.IndexOf(findTo, posFrom + findFrom.Length);

                if (posTo >= 0)
                {
                    retVal = source.Substring(posFrom + findFrom.Length, posTo - posFrom - findFrom.Length);
                }
            }

            return retVal;
        }

        public static string NumbersOnly(this string source)
        {
            if (source == null) return null;
            if (string.IsNullOrWhiteSpace(source)) return string.Empty;
            return System.Text.RegularExpressions.Regex.Replace(source, "[^\\d]", "");
        }

        public static string ToProperCase(this string source)
        {

            if (source == null) return null;
            if (string.IsNullOrWhiteSpace(source)) return string.Empty;

            System.Globalization.TextInfo textInfo = new System.Globalization.CultureInfo("en-US", false).TextInfo;
            string resultText;

            //ALLCAPS is not OK
            //all lowercase is not OK
            //need to convert to Proper Case (even for postcodes etc.)

            //note this is not applicable to things like: 
            //1. full complex business names
            //2. complex street names
            //3. complex place names
            //4. other exceptional cases
            resultText = source.ToLower(System.Globalization.CultureInfo.CurrentCulture); //Data into lowercase
            resultText = resultText.Replace("'", " XXXXXXX "); //save ' chars so they don't get upped
            resultText = resultText.Replace("-", " ZZZZZZZ ");
            resultText = textInfo.ToTitleCase(resultText); //Upper case 'At Start', 'After Space', 'After ', ', and '-'
            resultText = resultText.Replace(" XXXXXXX ", "'");
            resultText = resultText.Replace(" ZZZZZZZ ", "-");

            return resultText;


        }

        public static DataTable ConvertToDataTable(List<DTO.Admin.ClientProduct.ClientProductPartsListItemDTO> source)
        {
            DataTable retVal = new DataTable();

            retVal.Columns.Add("ID", Type.GetType("System.Int32"));
            retVal.Columns.Add("ProductCode", Type.GetType("System.String"));
            retVal.Columns.Add("Description", Type.GetType("System.String"));

            if (source == null) return retVal;

            foreach (DTO.Admin.ClientProduct.ClientProductPartsListItemDTO item in source)
            {
                DataRow newRow = retVal.NewRow();
                newRow["ID"] = item.ID;
                newRow["ProductCode"] = item.ProductCode;
                newRow["Description"] = item.Description;
                retVal.Rows.Add(newRow);
            }

            return retVal;
        }
        public static DataTable ConvertToDataTable(List<DTO.Job.JobCompletionCodeDTO> source)
        {
            DataTable retVal = new DataTable();

            retVal.Columns.Add("Code", Type.GetType("System.String"));
            retVal.Columns.Add("Description", Type.GetType("System.String"));
            retVal.Columns.Add("ListOrder", Type.GetType("System.Int32"));
            retVal.Columns.Add("IsMaterialSpend", Type.GetType("System.Boolean"));

            if (source == null) return retVal;

            foreach (DTO.Job.JobCompletionCodeDTO item in source)
            {
                DataRow newRow = retVal.NewRow();
                newRow["Code"] = item.Code;
                newRow["Description"] = item.Description;
                newRow["ListOrder"] = item.ListOrder;
                newRow["IsMaterialSpend"] = item.IsMaterialSpend;
                retVal.Rows.Add(newRow);
            }

            return retVal;
        }

        public static string UnrollValidationException(this DbEntityValidationException sourceException)
        {
            var validationErrors = from e in sourceException.EntityValidationErrors from v in e.ValidationErrors select v;
            var messageList = validationErrors.Select(v => "Property: " + v.PropertyName + " ; Validation Error: " + v.ErrorMessage).ToList();
            var eMessage = sourceException.Message + " The validation errors are: " + string.Join(";", messageList);
            return eMessage;
        }

    }

}
