using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace EasyLinkBusiness.DTO.Email
{
    public class EmailMessageDTO
    {
        public int jobID { get; set; }
        public string emailFrom { get; set; }
        public bool debugMode { get; set; }
        public string debugTo { get; set; }
        public List<string> emailTo { get; set; }
        public string emailSubject { get; set; }
        public string emailBody { get; set; }
        public bool isBodyHtml { get; set; }

        public EmailMessageDTO()
        {
            emailTo = new List<string>();
        }

        public string Serialise()
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static EmailMessageDTO Deserialise(string xmlInput)
        {
            if (String.IsNullOrWhiteSpace(xmlInput))
                return null;

            EmailMessageDTO newDTO = new EmailMessageDTO();
            var serializer = new System.Xml.Serialization.XmlSerializer(newDTO.GetType());
            using (StringReader reader = new StringReader(xmlInput))
            {
                return (EmailMessageDTO)serializer.Deserialize(reader);
            }
        }
    }
}
