namespace EasyLinkBusiness.DTO.Job
{
    public class ScheduledJobAppointmentDTO
    {
        public const string DateFormat = "dddd dd MMMM yyyy";
        string _AppointmentDate;
        string _AppointmentWindow;
        public string AppointmentDate
        {
            get { return this._AppointmentDate; }
            set { this._AppointmentDate = value; }
        }
        public string AppointmentWindow
        {
            get { return this._AppointmentWindow; }
            set { this._AppointmentWindow = value; }
        }
        public ScheduledJobAppointmentDTO()
        {
            this.AppointmentDate = string.Empty;
            this.AppointmentWindow = string.Empty;
        }
    }

}
