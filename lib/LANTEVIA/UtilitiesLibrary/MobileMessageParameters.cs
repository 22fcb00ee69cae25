namespace LANTEVIAUtilitiesLibrary
{
    /// <summary>
    /// Parameters of a message sent to a mobile phone
    /// </summary>
    public class MobileMessageParameters
    {
        /// <summary>
        /// The kind of mobile message; the values are the IDs of MenuEHAMessageType
        /// </summary>
        public enum eMessageType
        {
            eMessageSMS = 1,
            eMessageMMS = 2
        }
    }
}
