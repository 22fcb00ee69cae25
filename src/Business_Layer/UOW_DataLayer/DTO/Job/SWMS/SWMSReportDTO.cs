using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace EasyLinkBusiness.DTO.Job.SWMS
{
    public class SWMSReportDTO
    {
        public int JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }
        private int _JobID;

        public int EasyBuildID
        {
            get { return _EasyBuildID; }
            set { _EasyBuildID = value; }
        }
        private int _EasyBuildID;

        public SWMSReportDTO()
        {

        }

        public string Serialise()
        {
            XmlSerializer xs = new XmlSerializer(this.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                xs.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        public static SWMSReportDTO Deserialise(string xmlInput)
        {
            if (String.IsNullOrWhiteSpace(xmlInput))
                return null;

            SWMSReportDTO dto = new SWMSReportDTO();

            XmlSerializer xs = new XmlSerializer(dto.GetType());
            using (StringReader stringReader = new StringReader(xmlInput))
            using (XmlReader xmlReader = XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return ((SWMSReportDTO)xs.Deserialize(xmlReader));
            }
        }
    }
}
