using System.Text;
using Newtonsoft.Json;

namespace JLGUtilitiesLibrary
{
    /// <summary>
    /// Turns a value into the bytes it is stored or sent as
    /// </summary>
    public class Byter
    {
        /// <summary>
        /// A byte array as it is, a string as UTF-8, anything else as its JSON text in UTF-8
        /// </summary>
        public byte[] toBytes(object value)
        {
            if (value == null) return new byte[0];

            byte[] bytes = value as byte[];
            if (bytes != null) return bytes;

            string text = value as string;
            if (text != null) return Encoding.UTF8.GetBytes(text);

            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value));
        }
    }
}
