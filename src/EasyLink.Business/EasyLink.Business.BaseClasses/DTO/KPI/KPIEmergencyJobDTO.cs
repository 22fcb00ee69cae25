using System;
using System.Diagnostics;
using System.Linq.Expressions;

namespace EasyLinkBusiness.DTO.KPI
{
    public class KPIEmergencyJobDTO
    {
        public KPIEmergencyJobDTO()
        {

        }
        private string mJobNo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobNo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _EasyBuildID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _JobReceivedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _JobReceivedTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _ResponseTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _OnSiteTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _CancelTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CompletionCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobType;        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobTypeGroup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Suburb;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _PostCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Zone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _State;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Client;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Contractor;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _SalesPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _JobCost;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _MaterialSpend;  
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _DispatchedTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _EnRouteTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _ArrivedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _ArrivedTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _CompletedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _CompletedTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _CancelledDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _CancelledTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _DropoutCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Certificate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Quoted;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _DocumentsAttached;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobSite;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Caller;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CallerPhone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CallerMobile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CallerEmail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContact;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContactPhone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContactMobile;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContactEmail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JoinedAtIncident;


        [Column("Job No", 12)]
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
        [Column("EasyBuild", 12)]
        public string EasyBuildID
        {
            get
            {
                return _EasyBuildID;
            }
            set
            {
                _EasyBuildID = value;
            }
        }

        [Column("Job Received", 20, "dd-MMM-yyyy;;",ColumnAttribute.ColumnAlign.Center)]
        public DateTime? JobReceivedDate
        {
            get
            {
                return _JobReceivedDate;
            }
            set
            {
                _JobReceivedDate = value;
            }
        }
        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? JobReceivedTime
        {
            get
            {
                return _JobReceivedTime;
            }
            set
            {
                _JobReceivedTime = value;
            }
        }
        [Column("Response Time", 15,"#0",ColumnAttribute.ColumnAlign.Center)]
        public Int32 ResponseTime
        {
            get
            {
                return _ResponseTime;
            }
            set
            {
                _ResponseTime = value;
            }
        }

        [Column("On Site Time", 15, "#0", ColumnAttribute.ColumnAlign.Center)]
        public Int32 OnSiteTime
        {
            get
            {
                return _OnSiteTime;
            }
            set
            {
                _OnSiteTime = value;
            }
        }

        [Column("Cancel Time", 15, "##", ColumnAttribute.ColumnAlign.Center)]
        public Int32 CancelTime
        {
            get
            {
                return _CancelTime;
            }
            set
            {
                _CancelTime = value;
            }
        }
        [Column("Complete Code", 15)]
        public string CompletionCode
        {
            get
            {
                return _CompletionCode;
            }
            set
            {
                _CompletionCode = value;
            }
        }

        [Column("Job Type", 12)]
        public string JobType
        {
            get
            {
                return _JobType;
            }
            set
            {
                _JobType = value;
            }
        }       
        [Column("Job Type Group", 20)]
        public string JobTypeGroup
        {
            get
            {
                return _JobTypeGroup;
            }
            set
            {
                _JobTypeGroup = value;
            }
        }
        [Column("Status", 15)]
        public string Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        [Column("Suburb", 30)]
        public string Suburb
        {
            get
            {
                return _Suburb;
            }
            set
            {
                _Suburb = value;
            }
        }
        
        [Column("Post Code", 12)]
        public string PostCode
        {
            get
            {
                return _PostCode;
            }
            set
            {
                _PostCode = value;
            }
        }
        [Column("Zone", 30)]
        public string Zone
        {
            get
            {
                return _Zone;
            }
            set
            {
                _Zone = value;
            }
        }
        [Column("State", 12)]
        public string State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }

        [Column("Client", 20)]
        public string Client
        {
            get
            {
                return _Client;
            }
            set
            {
                _Client = value;
            }
        }
        [Column("Contractor", 40)]
        public string Contractor
        {
            get
            {
                return _Contractor;
            }
            set
            {
                _Contractor = value;
            }
        }
        [Column("Sales Price", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public Decimal SalesPrice
        {
            get
            {
                return _SalesPrice;
            }
            set
            {
                _SalesPrice = value;
            }
        }
        [Column("Job Cost", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public Decimal JobCost
        {
            get
            {
                return _JobCost;
            }
            set
            {
                _JobCost = value;
            }
        }

        [Column("Material Spend", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public Decimal MaterialSpend
        {
            get
            {
                return _MaterialSpend;
            }
            set
            {
                _MaterialSpend = value;
            }
        }      
        [Column("Dispatched", 20, "dd-MMM-yyyy hh:mm AM/PM;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? DispatchedTime
        {
            get
            {
                return _DispatchedTime;
            }
            set
            {
                _DispatchedTime = value;
            }
        }

        [Column("En-route", 20, "dd-MMM-yyyy hh:mm AM/PM;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? EnRouteTime
        {
            get
            {
                return _EnRouteTime;
            }
            set
            {
                _EnRouteTime = value;
            }
        }

        [Column("Arrived", 20, "dd-MMM-yyyy;;",ColumnAttribute.ColumnAlign.Center)]
        public DateTime? ArrivedDate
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

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? ArrivedTime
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

        [Column("Completed", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CompletedDate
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

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CompletedTime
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
        [Column("Cancelled", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CancelledDate
        {
            get
            {
                return _CancelledDate;
            }
            set
            {
                _CancelledDate = value;
            }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CancelledTime
        {
            get
            {
                return _CancelledTime;
            }
            set
            {
                _CancelledTime = value;
            }
        }
        [Column("Drop Out Code", 15)]
        public string DropoutCode
        {
            get
            {
                return _DropoutCode;
            }
            set
            {
                _DropoutCode = value;
            }
        }

        [Column("Certificate", 15)]
        public string Certificate
        {
            get
            {
                return _Certificate;
            }
            set
            {
                _Certificate = value;
            }
        }

        [Column("Quoted", 15)]
        public string Quoted
        {
            get
            {
                return _Quoted;
            }
            set
            {
                _Quoted = value;
            }
        }

        [Column("Docs", 12)]
        public string DocumentsAttached
        {
            get
            {
                return _DocumentsAttached;
            }
            set
            {
                _DocumentsAttached = value;
            }
        }

        [Column("Job Site", 40)]
        public string JobSite
        {
            get
            {
                return _JobSite;
            }
            set
            {
                _JobSite = value;
            }
        }
        [Column("Caller", 40)]
        public string Caller
        {
            get
            {
                return _Caller;
            }
            set
            {
                _Caller = value;
            }
        }

        [Column("Caller Phone", 25)]
        public string CallerPhone
        {
            get
            {
                return _CallerPhone;
            }
            set
            {
                _CallerPhone = value;
            }
        }
        [Column("Caller Mobile", 20)]
        public string CallerMobile
        {
            get
            {
                return _CallerMobile;
            }
            set
            {
                _CallerMobile = value;
            }
        }

        [Column("Caller Email", 30)]
        public string CallerEmail
        {
            get
            {
                return _CallerEmail;
            }
            set
            {
                _CallerEmail = value;
            }
        }

        [Column("Site Contact", 30)]
        public string SiteContact
        {
            get
            {
                return _SiteContact;
            }
            set
            {
                _SiteContact = value;
            }
        }

        [Column("Site Contact Phone", 25)]
        public string SiteContactPhone
        {
            get
            {
                return _SiteContactPhone;
            }
            set
            {
                _SiteContactPhone = value;
            }
        }
        [Column("Site Contact Mobile", 25)]
        public string SiteContactMobile
        {
            get
            {
                return _SiteContactMobile;
            }
            set
            {
                _SiteContactMobile = value;
            }
        }
        [Column("Site Contact Email", 30)]
        public string SiteContactEmail
        {
            get
            {
                return _SiteContactEmail;
            }
            set
            {
                _SiteContactEmail = value;
            }
        }
        [Column("Join At Incident", 15)]
        public string JoinedAtIncident
        {
            get
            {
                return _JoinedAtIncident;
            }
            set
            {
                _JoinedAtIncident = value;
            }
        }

        public KPIEmergencyJobDTO HandleTimezone(TimeZoneInfo timezoneInfoID)
        {
            if (JobReceivedDate.HasValue)
                JobReceivedDate = TimeZoneInfo.ConvertTime(JobReceivedDate.Value, timezoneInfoID);
            if (JobReceivedTime.HasValue)
                JobReceivedTime = TimeZoneInfo.ConvertTime(JobReceivedTime.Value, timezoneInfoID);
            if (ArrivedTime.HasValue)
                ArrivedTime = TimeZoneInfo.ConvertTime(ArrivedTime.Value, timezoneInfoID);
            if (ArrivedDate.HasValue)
                ArrivedDate = TimeZoneInfo.ConvertTime(ArrivedDate.Value, timezoneInfoID);
            if (DispatchedTime.HasValue)
                DispatchedTime = TimeZoneInfo.ConvertTime(DispatchedTime.Value, timezoneInfoID);
            if (EnRouteTime.HasValue)
                EnRouteTime = TimeZoneInfo.ConvertTime(EnRouteTime.Value, timezoneInfoID);
            if (CompletedDate.HasValue)
                CompletedDate = TimeZoneInfo.ConvertTime(CompletedDate.Value, timezoneInfoID);
            if (CompletedTime.HasValue)
                CompletedTime = TimeZoneInfo.ConvertTime(CompletedTime.Value, timezoneInfoID);
            if (CancelledDate.HasValue)
                CancelledDate = TimeZoneInfo.ConvertTime(CancelledDate.Value, timezoneInfoID);
            if (CancelledTime.HasValue)
                CancelledTime = TimeZoneInfo.ConvertTime(CancelledTime.Value, timezoneInfoID);
            return this;
        }

    }
}
