using System.Diagnostics;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobHomeServicesAPIDTO
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Nullable<System.DateTime> _AppointmentDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.Nullable<System.TimeSpan> _AppointmentTimeslotStart;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ExternalJobID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobID;
                
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobNo;


        public JobHomeServicesAPIDTO()
        {
        }

        public System.Nullable<System.DateTime> AppointmentDate
        {
            get => _AppointmentDate;
            set => _AppointmentDate = value;
        }


        public System.Nullable<System.TimeSpan> AppointmentTimeslotStart
        {
            get => _AppointmentTimeslotStart;
            set => _AppointmentTimeslotStart = value;
        }

        public string ExternalJobID
        {
            get => _ExternalJobID;
            set => _ExternalJobID = value;
        }

        public int JobID
        {
            get => _JobID;
            set => _JobID = value;
        }

        public string JobNo
        {
            get => _JobNo;
            set => _JobNo = value;
        }

        public string GetIsoDateTime()
        {
            if (_AppointmentDate.HasValue && _AppointmentTimeslotStart.HasValue)
            {
                var newDateTime = new System.DateTime(
                    _AppointmentDate.Value.Year,
                    _AppointmentDate.Value.Month,
                    _AppointmentDate.Value.Day,
                    _AppointmentTimeslotStart.Value.Hours,
                    _AppointmentTimeslotStart.Value.Minutes,
                    _AppointmentTimeslotStart.Value.Seconds);
                return newDateTime.ToString("o");
            }

            return string.Empty;
        }
    }
}
