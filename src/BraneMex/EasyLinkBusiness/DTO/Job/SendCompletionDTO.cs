using System.IO;
using System.Xml.Serialization;

namespace EasyLinkBusiness.DTO.Job
{
    /// <summary>
    /// Data transfer object holds values to send a job completion document
    /// </summary>
    public class SendCompletionDTO
    {
        /// <summary>
        /// document id to send
        /// </summary>
        private int _JobDocumentID;

        public int JobDocumentID
        {
            get { return _JobDocumentID; }
            set { _JobDocumentID = value; }
        }

        /// <summary>
        /// email address to receive document
        /// </summary>
        private string _ToEmailAddress;

        public string ToEmailAddress
        {
            get { return _ToEmailAddress; }
            set { _ToEmailAddress = value; }
        }

        /// <summary>
        /// email address for carbon copy
        /// </summary>
        private string _CCEmailAddress;

        public string CCEmailAddress
        {
            get { return _CCEmailAddress; }
            set { _CCEmailAddress = value; }
        }

        /// <summary>
        /// email address for blind carbon copy
        /// </summary>
        private string _BCCEmailAddress;

        public string BCCEmailAddress
        {
            get { return _BCCEmailAddress; }
            set { _BCCEmailAddress = value; }
        }
        public string Serialise()
        {
            var x = new XmlSerializer(this.GetType());
            using (var writer = new StringWriter())
            {
                x.Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static SendCompletionDTO Deserialise(string xmlInput)
        {
            if (string.IsNullOrWhiteSpace(xmlInput))
                return null;

            var dummy = new SendCompletionDTO();
            var orderAs = new XmlSerializer(dummy.GetType());
            using (var orderReader = new StringReader(xmlInput))
            {
                return (SendCompletionDTO)orderAs.Deserialize(orderReader);
            }
        }
    }
}
