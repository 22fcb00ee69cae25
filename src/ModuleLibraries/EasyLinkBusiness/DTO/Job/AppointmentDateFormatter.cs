using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class AppointmentDateFormatter
    {
        private readonly String _fmt;
        public AppointmentDateFormatter()
        {
            this._fmt = "{0} - {1}";
        }
        /// <summary>
        /// Applies the formatting of date and ticks to both the date and timeslot
        /// </summary>
        /// <param name="AppointmentDate"></param>
        /// <param name="startTicks"></param>
        /// <param name="endTicks"></param>
        /// <returns></returns>
        public ScheduledJobAppointmentDTO Apply(DateTime? AppointmentDate, long? startTicks, long? endTicks)
        {
            ScheduledJobAppointmentDTO dto = new ScheduledJobAppointmentDTO();
            if (AppointmentDate.HasValue)
                dto.AppointmentDate = AppointmentDate.Value.ToString(ScheduledJobAppointmentDTO.DateFormat);
            if (startTicks.HasValue)
                dto.AppointmentWindow = String.Format(_fmt,
                    EasyLinkGlobals.Functions.FormatTimespan(TimeSpan.FromTicks(startTicks.Value), "HH:mm"),
                    endTicks.HasValue ? EasyLinkGlobals.Functions.FormatTimespan(TimeSpan.FromTicks(endTicks.Value), "HH:mm") : ""
                    );
            return dto;
        }
    }
}
