using System;

namespace EasyLinkBusiness.ApplicationServices
{
    public class JobHelperAS
    {
        public const string TimeFormat = "HH:mm";
        public const string DateFormat = "dd MMM yyyy";
        public const string AppointmentFormat = "{0} {1} - {2}";



        public static Tuple<DateTime, DateTime> GetAppointmentDates(DateTime? appointmentDate, long? appointmentTimeStart, long? appointmentTimeEnd)
        {
            JobHelperAS helper = new JobHelperAS();
            return helper._GetAppointmentDates(appointmentDate, appointmentTimeStart, appointmentTimeEnd);
        }

        public static string GetFormattedAppointment(DateTime? appointmentDate, long? appointmentTimeStart, long? appointmentTimeEnd)
        {
            JobHelperAS helper = new JobHelperAS();
            Tuple<DateTime, DateTime> appointment = helper._GetAppointmentDates(appointmentDate, appointmentTimeStart, appointmentTimeEnd);

            return helper._GetFormattedAppointment(appointment);
        }

        public static string GetFormattedAppointment(Tuple<DateTime, DateTime> appointment)
        {
            JobHelperAS helper = new JobHelperAS();

            return helper._GetFormattedAppointment(appointment);
        }

        private JobHelperAS()
        {
            //Do not expose
        }



        private Tuple<DateTime, DateTime> _GetAppointmentDates(DateTime? appointmentDate, long? appointmentTimeStart, long? appointmentTimeEnd)
        {
            if (appointmentDate != null && appointmentTimeStart != null && appointmentTimeEnd != null)
            {
                DateTime start = new DateTime(appointmentDate.Value.Year, appointmentDate.Value.Month, appointmentDate.Value.Day);
                DateTime end = new DateTime(appointmentDate.Value.Year, appointmentDate.Value.Month, appointmentDate.Value.Day);

                start = start.AddTicks(appointmentTimeStart.Value);
                end = end.AddTicks(appointmentTimeEnd.Value);

                return new Tuple<DateTime, DateTime>(start, end);
            }
            else
                return null;
        }

        private string _GetFormattedAppointment(Tuple<DateTime, DateTime> appointment)
        {
            if (appointment != null)
                return string.Format(AppointmentFormat,
                     appointment.Item1.ToString(DateFormat), appointment.Item1.ToString(TimeFormat), appointment.Item2.ToString(TimeFormat));
            else
                return string.Empty;
        }
    }
}
