using System;
using System.Linq;
using System.Text;

namespace EasyLinkBusiness.DTO.Job.Exports
{
    public class HomeScheduledExportDTO
    {
        public HomeScheduledExportDTO()
        {
            
        }

        private string _JobNo;
        [Column("Job Ref", 15)]
        public string JobNo
        {
            get
            {
                return _JobNo;
            }

            set
            {
                _JobNo = value;
            }
        }

        private string _ExternalJobID;
        [Column("External Job ID", 20)]
        public string ExternalJobID
        {
            get
            {
                return _ExternalJobID;
            }

            set
            {
                _ExternalJobID = value;
            }
        }

        private string _StatusName;
        [Column("Current Status", 15)]
        public string StatusName
        {
            get
            {
                return _StatusName;
            }

            set
            {
                _StatusName = value;
            }
        }

        private string _SiteAddress;
        [Column("Site Address", 30)]
        public string SiteAddress
        {
            get
            {
                return _SiteAddress;
            }

            set
            {
                _SiteAddress = value;
            }
        }

        private string _SiteAddressSuburbName;
        [Column("Suburb", 20)]
        public string SiteAddressSuburbName
        {
            get
            {
                return _SiteAddressSuburbName;
            }

            set
            {
                _SiteAddressSuburbName = value;
            }
        }

        private string _SiteAddressPostcode;
        [Column("Postcode", 10)]
        public string SiteAddressPostcode
        {
            get
            {
                return _SiteAddressPostcode;
            }

            set
            {
                _SiteAddressPostcode = value;
            }
        }

        private string _JobTypeName;
        [Column("Job Type", 15)]
        public string JobTypeName
        {
            get
            {
                return _JobTypeName;
            }

            set
            {
                _JobTypeName = value;
            }
        }

        private string _RegisteredDate;
        [Column("Registered Date", 15)]
        public string RegisteredDate
        {
            get
            {
                return _RegisteredDate;
            }

            set
            {
                _RegisteredDate = value;
            }
        }

        private string _RegisteredTime;
        [Column("Registered Time", 15)]
        public string RegisteredTime
        {
            get
            {
                return _RegisteredTime;
            }

            set
            {
                _RegisteredTime = value;
            }
        }

        private string _Appointment;
        [Column("Appointment", 25)]
        public string Appointment
        {
            get
            {
                return _Appointment;
            }

            set
            {
                _Appointment = value;
            }
        }

        private string _ArrivedDate;
        [Column("Arrival Date", 15)]
        public string ArrivedDate
        {
            get
            {
                return _ArrivedDate;
            }

            set
            {
                _ArrivedDate = value;
            }
        }

        private string _ArrivedTime;
        [Column("Arrival Time", 15)]
        public string ArrivedTime
        {
            get
            {
                return _ArrivedTime;
            }

            set
            {
                _ArrivedTime = value;
            }
        }

        private string _ArrivedInWindow;
        [Column("Arrived in Window", 20)]
        public string ArrivedInWindow
        {
            get
            {
                return _ArrivedInWindow;
            }

            set
            {
                _ArrivedInWindow = value;
            }
        }

        private string _ArrivedInFirst30;
        [Column("Arrived in First 30", 20)]
        public string ArrivedInFirst30
        {
            get
            {
                return _ArrivedInFirst30;
            }

            set
            {
                _ArrivedInFirst30 = value;
            }
        }

        private string _CompletedDate;
        [Column("Completed Date", 15)]
        public string CompletedDate 
        { 
            get
            {
                return _CompletedDate;
            }

            set
            {
                _CompletedDate = value;
            }
        }

        private string _CompletedTime;
        [Column("Completed Time", 15)]
        public string CompletedTime
        {
            get
            {
                return _CompletedTime;
            }

            set
            {
                _CompletedTime = value;
            }
        }

        private string _ReportUploaded;
        [Column("Report Uploaded", 20)]
        public string ReportUploaded
        {
            get
            {
                return _ReportUploaded;
            }

            set
            {
                _ReportUploaded = value;
            }
        }

        private string _ReportEmailed;
        [Column("Report Emailed", 15)]
        public string ReportEmailed
        {
            get
            {
                return _ReportEmailed;
            }

            set
            {
                _ReportEmailed = value;
            }
        }

        private string _ReportEmailedDate;
        [Column("Email Date", 15)]
        public string ReportEmailedDate
        {
            get
            {
                return _ReportEmailedDate;
            }

            set
            {
                _ReportEmailedDate = value;
            }
        }

        private string _ReportEmailedTime;
        [Column("Email Time", 15)]
        public string ReportEmailedTime
        {
            get
            {
                return _ReportEmailedTime;
            }

            set
            {
                _ReportEmailedTime = value;
            }
        }

        private string _RescheduleEvents;
        [Column("Reschedules", 15)]
        public string RescheduleEvents
        {
            get
            {
                return _RescheduleEvents;
            }

            set
            {
                _RescheduleEvents = value;
            }
        }

        private string _TimeOnSite;
        [Column("Minutes on Site", 15)]
        public string TimeOnSite
        {
            get
            {
                return _TimeOnSite;
            }

            set
            {
                _TimeOnSite = value;
            }
        }

        private string _ReportTurnaround;
        [Column("Hours to Deliver Report", 25)]
        public string ReportTurnaround
        {
            get
            {
                return _ReportTurnaround;
            }

            set
            {
                _ReportTurnaround = value;
            }
        }

        private string _AttendedCompleted;
        [Column("Attended Completed", 20)]
        public string AttendedCompleted
        {
            get
            {
                return _AttendedCompleted;
            }

            set
            {
                _AttendedCompleted = value;
            }
        }

        private string _LostDate;
        [Column("Lost Date", 15)]
        public string LostDate
        {
            get
            {
                return _LostDate;
            }

            set
            {
                _LostDate = value;
            }
        }

        private string _LostTime;
        [Column("Lost Time", 15)]
        public string LostTime
        {
            get
            {
                return _LostTime;
            }

            set
            {
                _LostTime = value;
            }
        }

        private string _LostReason;
        [Column("Lost Reason", 25)]
        public string LostReason
        {
            get
            {
                return _LostReason;
            }

            set
            {
                _LostReason = value;
            }
        }

        protected internal string ToCSV()
        {
            StringBuilder sb = new StringBuilder();

            System.Reflection.PropertyInfo[] CovProp = this.GetType().GetProperties();

            foreach (System.Reflection.PropertyInfo P in CovProp)
            {
                sb.Append(Utilities.StringHelper.ToCSVField(P.GetValue(this)));
                sb.Append(",");
            }

            sb.Length--;

            return sb.ToString();
        }
    }
}
