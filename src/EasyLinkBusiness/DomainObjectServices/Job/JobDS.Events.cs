namespace EasyLinkBusiness.DomainObjectServices.Job
{
    /// <summary>
    /// Communication tasks a job's queue entries are for (MenuEHACommunicationTask IDs)
    /// </summary>
    public enum EventTasks
    {
        SendCompletionEmail = 1,
        SendScheduledSMS = 2,
        SendReminderSMS = 3
    }

    /// <summary>
    /// Messaging events of scheduled works bookings (MenuEHAEvent IDs)
    /// </summary>
    public enum EventOption
    {
        ScheduleBookingEmail = 8,
        SendReminderSMS = 9
    }
}
