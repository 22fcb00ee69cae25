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
            CloseOrRedirect = 2,
            Reservation = 3,
            ReservationAfterHours = 4
        }
    }
}
