using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace EasyLinkBusiness.DTO.Job
{
    public class SendReminderDTO
    {
        int _SMSEventID;
        public int SMSEventID
        {
            get { return _SMSEventID; }
            set { _SMSEventID = value; }
        }
        public SendReminderDTO()
        { }
        public string Serialise()
        {
            var serializer = new XmlSerializer(this.GetType());
            using (var stringWriter = new StringWriter())
            {
                serializer.Serialize(stringWriter, this);
                return stringWriter.ToString();
            }
        }
        public static SendReminderDTO Deserialise(string xmlInput)
        {
            if (string.IsNullOrWhiteSpace(xmlInput))
                return null;
            SendReminderDTO dto = new SendReminderDTO();
            var serializer = new XmlSerializer(dto.GetType());
            using (var stringReader = new StringReader(xmlInput))
            using (var xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                return (SendReminderDTO)serializer.Deserialize(xmlReader);
            }
        }
    }
}
