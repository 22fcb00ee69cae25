using System;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness
{
    [Serializable()]
    public class EasyLinkAuthenticationException : Exception
    {
        private SessionTokenState? _SessionState;

        /// <summary>
        /// Gets or sets the state of the session.
        /// </summary>
        /// <value>
        /// The state of the session.
        /// </value>
        public SessionTokenState? SessionState
        {
            get { return _SessionState; }
            set { _SessionState = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyLinkAuthenticationException"/> class.
        /// </summary>
        public EasyLinkAuthenticationException()
        {
            SessionState = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyLinkAuthenticationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public EasyLinkAuthenticationException(string message)
            : base(message)
        {
            SessionState = null;
        }

        public EasyLinkAuthenticationException(string message, SessionTokenState state)
            : base(message)
        {
            SessionState = state;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyLinkAuthenticationException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception.</param>
        public EasyLinkAuthenticationException(string message, Exception innerException)
            : base(message, innerException)
        {
            SessionState = null;
        }

        public EasyLinkAuthenticationException(string message, Exception innerException, SessionTokenState state)
            : base(message, innerException)
        {
            SessionState = state;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyLinkAuthenticationException"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected EasyLinkAuthenticationException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            SessionState = null;
        }
    }
}
