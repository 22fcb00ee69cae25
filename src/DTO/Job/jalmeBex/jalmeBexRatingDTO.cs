using System.IO;
using System.Xml.Serialization;

namespace EasyLinkBusiness.DTO.Job.jalmeBex
{
    public class jalmeBexRatingDTO
    {
        public jalmeBexRatingDTO()
        { 

        }

        private int _JobID;
        public int JobID
        {
            get { return _JobID; }
            set { _JobID = value; }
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

        public static jalmeBexRatingDTO Deserialise(string xmlInput)
        {
            if (string.IsNullOrWhiteSpace(xmlInput))
                return null;
            jalmeBexRatingDTO _GenerateCompletionDTO = new jalmeBexRatingDTO();
            XmlSerializer xmlSerializer = new XmlSerializer(_GenerateCompletionDTO.GetType());
            using (StringReader textReader = new StringReader(xmlInput))
            {
                return (jalmeBexRatingDTO)xmlSerializer.Deserialize(textReader);
            }
        }
    }
}
