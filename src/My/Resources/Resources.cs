using System.IO;

namespace EasyLinkBusiness.My.Resources
{
    /// <summary>
    /// The library's embedded resources
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The job sheet (PDF) attached to a job when it is cancelled
        /// </summary>
        internal static byte[] CancelledJobAttachment
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("EasyLinkBusiness.My.Resources.CancelledJobAttachment.pdf"))
                using (MemoryStream bytes = new MemoryStream())
                {
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
            }
        }
    }
}
