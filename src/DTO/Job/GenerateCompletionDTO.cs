using System.IO;
using System.Xml.Serialization;

namespace EasyLinkBusiness.DTO.Job
{
    public class GenerateCompletionDTO
    {
        private int _JobID;
        public int JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
        }

        private bool _isPreview;
        public bool isPreview
        {
            get { return _isPreview; }
            set { _isPreview = value; }
        }

        private CompletionDataPayloadDTO _payload;
        public CompletionDataPayloadDTO payload
        {
            get { return _payload; }
            set { _payload = value; }
        }

        private bool _isReallocation = false;
        public bool isReallocation 
        {
            get { return _isReallocation; }
            set { _isReallocation = value; }
        }

        public GenerateCompletionDTO()
        {
            this.payload = new CompletionDataPayloadDTO();
        }

        public string Serialise()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
            using (StringWriter textWriter = new StringWriter())
            {
                xmlSerializer.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        public static GenerateCompletionDTO Deserialise(string xmlInput)
        {
            if (string.IsNullOrWhiteSpace(xmlInput))
                return null;
            GenerateCompletionDTO _GenerateCompletionDTO = new GenerateCompletionDTO();
            XmlSerializer xmlSerializer = new XmlSerializer(_GenerateCompletionDTO.GetType());
            using (StringReader textReader = new StringReader(xmlInput))
            {
                return (GenerateCompletionDTO)xmlSerializer.Deserialize(textReader);
            }
        }
    }
}
