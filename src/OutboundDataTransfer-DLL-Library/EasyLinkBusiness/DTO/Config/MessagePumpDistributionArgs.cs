using System.IO;
using System.Xml.Serialization;
using EasyLinkBusiness.DTO.CRM;

namespace EasyLinkBusiness.DTO.Config
{
    public class MessagePumpDistributionArgsDTO
    {
        public int TransferID { get; set; }
        public int? ClientCompanyID { get; set; }
        public int? BinaryFileID { get; set; }
        public bool IsCSV { get; set; }
        public string DistributionFolder { get; set; }
        public int DistributionHandlerID { get; set; }
        public TransferItemsNoContent TransferItem { get; set; }

        public static MessagePumpDistributionArgsDTO Deserialise (string argumentsXml)
        {
            if ( string.IsNullOrWhiteSpace(argumentsXml) ) return null;
            XmlSerializer serializer = new XmlSerializer(typeof(MessagePumpDistributionArgsDTO));
            using ( var sr = new StringReader(argumentsXml) )
            {
                    return (MessagePumpDistributionArgsDTO) serializer.Deserialize(sr);
            }
        }

        public string Serialise ()
        {
            XmlSerializer xs = new XmlSerializer(this.GetType());
            using ( StringWriter sw = new StringWriter() )
            {
                xs.Serialize(sw, this);
                return sw.ToString();
            }
        }
    }
}
