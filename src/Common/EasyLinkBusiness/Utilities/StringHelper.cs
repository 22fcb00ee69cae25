using System;
using System.Linq;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace EasyLinkBusiness.Utilities
{
    public class StringHelper
    {

        public StringHelper()
        {
        }

        public static string StripHTML(string instring)
        {

            if (string.IsNullOrEmpty(instring))
            {
                return instring;
            }

            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(instring);
            var nodes = doc.DocumentNode.Descendants().Where(n => n.Name == "script" || n.Name == "style").ToList();
            nodes.ForEach(n => n.Remove());
            return doc.DocumentNode.InnerText;
        }

        public static string GetExcelStyleColumnName(int columnNumber)
        {
            //Expects column number to start from 1
            decimal dividend = columnNumber;
            string columnName = "";
            while (dividend > 0)
            {
                decimal remainder = (dividend - 1) % 26;
                columnName = Convert.ToChar(Convert.ToInt32(remainder) + 65) + columnName;
                dividend = ((dividend - (remainder + 1)) / 26);
            }

            return columnName;
        }

        public static int IndexFromExcelStyleColumnName(string columnName)
        {
            int result = 0;

            var col = columnName.ToUpper();

            for (int iChar = col.Length - 1; iChar >= 0; iChar--)
            {
                char colPiece = col[iChar];
                int colNum = (int)colPiece - 64;
                result += colNum * (int)Math.Round(Math.Pow(26, col.Length - (iChar + 1)));
            }
            return result;
        }


        public static string GetNextExcelStyleColumnName(string columnName)
        {
            //A=1 B=2 C=3 ... AA = 27
            if (string.IsNullOrWhiteSpace(columnName))
            {
                return "A";
            }

            int index = IndexFromExcelStyleColumnName(columnName);
            index += 1;
            return GetExcelStyleColumnName(index);
        }

        public static string ToCSVField(object value)
        {
            string field = Convert.ToString(value);
            if (field.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return field;
            return "\"" + field.Replace("\"", "\"\"") + "\"";
        }

        public static string RemoveJSONd(string jsonString)
        {
            JObject jsonObj = JsonConvert.DeserializeObject(jsonString) as JObject;

            if (jsonObj.Properties().Where(p => p.Name == "d").Any())
            {
                return jsonObj.Property("d").Value.ToString();
            }
            else
            {
                return jsonString;
            }
        }
    }
}
