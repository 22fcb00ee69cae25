using System;

namespace EasyLinkGlobals
{
    /// <summary>
    /// Exception raised by the EasyLink business layer for expected business failures
    /// </summary>
    [Serializable]
    public class EasyLinkException : Exception
    {
        public EasyLinkException()
        {
        }

        public EasyLinkException(string message)
            : base(message)
        {
        }

        public EasyLinkException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
