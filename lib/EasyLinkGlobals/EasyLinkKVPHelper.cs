using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace EasyLinkGlobals
{
    /// <summary>
    /// Stores string key/value lists (member and product custom fields) as an XML string
    /// </summary>
    public static class EasyLinkKVPHelper
    {
        private static readonly XmlSerializer mSerializer = new XmlSerializer(typeof(List<EasyLinkKVP<string, string>>));

        public static string Serialize(List<EasyLinkKVP<string, string>> items)
        {
            if (items == null) return null;

            using (var writer = new StringWriter())
            {
                mSerializer.Serialize(writer, items);
                return writer.ToString();
            }
        }

        public static List<EasyLinkKVP<string, string>> Deserialize(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return new List<EasyLinkKVP<string, string>>();

            using (var reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
            {
                return (List<EasyLinkKVP<string, string>>)mSerializer.Deserialize(reader) ?? new List<EasyLinkKVP<string, string>>();
            }
        }
    }
}
