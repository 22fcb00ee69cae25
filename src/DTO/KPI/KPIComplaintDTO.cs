using System;

namespace EasyLinkBusiness.DTO.KPI
{
    public class KPIComplaintDTO
    {
        [Column("Job No", 12)]
        public string JobNo { get => _JobNo; set => _JobNo = value; }

        [Column("EasyBuild", 12)]
        public string EasyBuildID { get => _EasyBuildID; set => _EasyBuildID = value; }

        [Column("Job Received", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? JobReceivedDate { get => _JobReceivedDate; set => _JobReceivedDate = value; }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? JobReceivedTime { get => _JobReceivedTime; set => _JobReceivedTime = value; }

        [Column("Response Time", 15, "#0", ColumnAttribute.ColumnAlign.Center)]
        public int ResponseTime { get => _ResponseTime; set => _ResponseTime = value; }

        [Column("On Site Time", 15, "#0", ColumnAttribute.ColumnAlign.Center)]
        public int OnSiteTime { get => _OnSiteTime; set => _OnSiteTime = value; }

        [Column("Cancel Time", 15, "##", ColumnAttribute.ColumnAlign.Center)]
        public int CancelTime { get => _CancelTime; set => _CancelTime = value; }

        [Column("Complete Code", 15)]
        public string CompletionCode { get => _CompletionCode; set => _CompletionCode = value; }

        [Column("Job Type", 12)]
        public string JobType { get => _JobType; set => _JobType = value; }
        
        [Column("Job Type Group", 20)]
        public string JobTypeGroup { get => _JobTypeGroup; set => _JobTypeGroup = value; }
        
        [Column("Work Type", 20)]
        public string WorkType { get => _WorkType; set => _WorkType = value; }

        [Column("Status", 15)]
        public string Status { get => _Status; set => _Status = value; }

        [Column("Suburb", 30)]
        public string Suburb { get => _Suburb; set => _Suburb = value; }

        [Column("Post Code", 12)]
        public string PostCode { get => _PostCode; set => _PostCode = value; }

        [Column("Zone", 30)]
        public string Zone { get => _Zone; set => _Zone = value; }

        [Column("State", 12)]
        public string State { get => _State; set => _State = value; }

        [Column("Client", 20)]
        public string Client { get => _Client; set => _Client = value; }

        [Column("Contractor", 40)]
        public string Contractor { get => _Contractor; set => _Contractor = value; }

        [Column("Technician", 25)]
        public string Technician { get => _Technician; set => _Technician = value; }

        [Column("Feedback Description", 40)]
        public string Description { get => _Description; set => _Description = value; }

        [Column("Client Reference", 40)]
        public string Reference { get => _Reference; set => _Reference = value; }

        [Column("Type", 40)]
        public string TypeName { get => _TypeName; set => _TypeName = value; }

        [Column("Category", 40)]
        public string CategoryName { get => _CategoryName; set => _CategoryName = value; }

        [Column("Classification", 40)]
        public string SeverityName { get => _SeverityName; set => _SeverityName = value; }

        [Column("Status", 20)]
        public string StatusName { get => _StatusName; set => _StatusName = value; }

        [Column("Escalated", 20)]
        public string Escalated { get => _Escalated; set => _Escalated = value; }

        [Column("Dispatched", 20, "dd-MMM-yyyy hh:mm AM/PM;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? DispatchedTime { get => _DispatchedTime; set => _DispatchedTime = value; }

        [Column("En-route", 20, "dd-MMM-yyyy hh:mm AM/PM;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? EnRouteTime { get => _EnRouteTime; set => _EnRouteTime = value; }

        [Column("Arrived", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? ArrivedDate { get => _ArrivedDate; set => _ArrivedDate = value; }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? ArrivedTime { get => _ArrivedTime; set => _ArrivedTime = value; }

        [Column("Completed", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CompletedDate { get => _CompletedDate; set => _CompletedDate = value; }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CompletedTime { get => _CompletedTime; set => _CompletedTime = value; }

        [Column("Cancelled", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CancelledDate { get => _CancelledDate; set => _CancelledDate = value; }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CancelledTime { get => _CancelledTime; set => _CancelledTime = value; }

        [Column("Certificate", 15)]
        public string Certificate { get => _Certificate; set => _Certificate = value; }

        [Column("Quoted", 15)]
        public string Quoted { get => _Quoted; set => _Quoted = value; }

        [Column("Docs", 12)]
        public string DocumentsAttached { get => _DocumentsAttached; set => _DocumentsAttached = value; }

        [Column("Job Site", 40)]
        public string JobSite { get => _JobSite; set => _JobSite = value; }

        [Column("Caller", 40)]
        public string Caller { get => _Caller; set => _Caller = value; }

        [Column("Caller Phone", 25)]
        public string CallerPhone { get => _CallerPhone; set => _CallerPhone = value; }

        [Column("Caller Mobile", 20)]
        public string CallerMobile { get => _CallerMobile; set => _CallerMobile = value; }

        [Column("Caller Email", 30)]
        public string CallerEmail { get => _CallerEmail; set => _CallerEmail = value; }

        [Column("Site Contact", 30)]
        public string SiteContact { get => _SiteContact; set => _SiteContact = value; }

        [Column("Site Contact Phone", 25)]
        public string SiteContactPhone { get => _SiteContactPhone; set => _SiteContactPhone = value; }

        [Column("Site Contact Mobile", 25)]
        public string SiteContactMobile { get => _SiteContactMobile; set => _SiteContactMobile = value; }

        [Column("Site Contact Email", 30)]
        public string SiteContactEmail { get => _SiteContactEmail; set => _SiteContactEmail = value; }

        [Column("Join at Incident", 15)]
        public string JoinedAtIncident { get => _JoinedAtIncident; set => _JoinedAtIncident = value; }

        public KPIComplaintDTO()
        {
        }

        public KPIComplaintDTO HandleTimezone(TimeZoneInfo timezoneInfoID)
        {
            if (JobReceivedDate != null)
                JobReceivedDate = TimeZoneInfo.ConvertTime(JobReceivedDate.Value, timezoneInfoID);

            if (JobReceivedTime != null)
                JobReceivedTime = TimeZoneInfo.ConvertTime(JobReceivedTime.Value, timezoneInfoID);

            if (ArrivedTime != null)
                ArrivedTime = TimeZoneInfo.ConvertTime(ArrivedTime.Value, timezoneInfoID);

            if (ArrivedDate != null)
                ArrivedDate = TimeZoneInfo.ConvertTime(ArrivedDate.Value, timezoneInfoID);

            if (DispatchedTime != null)
                DispatchedTime = TimeZoneInfo.ConvertTime(DispatchedTime.Value, timezoneInfoID);

            if (EnRouteTime != null)
                EnRouteTime = TimeZoneInfo.ConvertTime(EnRouteTime.Value, timezoneInfoID);

            if (CompletedTime != null)
                CompletedTime = TimeZoneInfo.ConvertTime(CompletedTime.Value, timezoneInfoID);

            if (CompletedDate != null)
                CompletedDate = TimeZoneInfo.ConvertTime(CompletedDate.Value, timezoneInfoID);

            if (CancelledTime != null)
                CancelledTime = TimeZoneInfo.ConvertTime(CancelledTime.Value, timezoneInfoID);

            if (CancelledDate != null)
                CancelledDate = TimeZoneInfo.ConvertTime(CancelledDate.Value, timezoneInfoID);

            return this;
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobNo;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _EasyBuildID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _JobReceivedDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _JobReceivedTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ResponseTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _OnSiteTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _CancelTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompletionCode;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobTypeGroup;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _WorkType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Status;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Suburb;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PostCode;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Zone;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _State;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Client;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Contractor;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Technician;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Description;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Reference;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TypeName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CategoryName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SeverityName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StatusName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Escalated;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _DispatchedTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _EnRouteTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _ArrivedDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _ArrivedTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _CompletedDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _CompletedTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _CancelledDate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DateTime? _CancelledTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Certificate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Quoted;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _DocumentsAttached;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobSite;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Caller;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerPhone;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerMobile;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerEmail;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContact;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactPhone;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactMobile;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactEmail;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JoinedAtIncident;
    }
}
