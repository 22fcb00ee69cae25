namespace EasyLinkBusiness.AdminData
{
    /// <summary>
    /// Messaging events (MenuEHAEvent)
    /// </summary>
    public class MenuEHAEvent
    {
        /// <summary>
        /// MenuEHAEvent IDs of the SMS events that are not sent from a job event
        /// </summary>
        public enum SMSEventIDs
        {
            Reservation = 3,
            ReservationAfterHours = 4,
            CloseOrRedirect = 5
        }
    }
}
