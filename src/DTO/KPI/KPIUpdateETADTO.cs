using System;

namespace EasyLinkBusiness.DTO.KPI
{
    public class KPIUpdateETADTO
    {
        private string _JobNo;
        private string _EasyBuildID;
        private DateTime? _JobReceivedDate;
        private DateTime? _JobReceivedTime;
        private int _ResponseTime;
        private int _OnSiteTime;
        private int _CancelTime;
        private string _CompletionCode;
        private string _JobType;
        private string _JobTypeGroup;
        private string _Status;
        private string _Suburb;
        private string _PostCode;
        private string _Zone;
        private string _State;
        private string _Client;
        private string _Contractor;
        private decimal _SalesPrice;
        private decimal _JobCost;
        private decimal _MaterialSpend;
        private string _NoteText;
        private DateTime? _DispatchedTime;
        private DateTime? _EnRouteTime;
        private DateTime? _ArrivedDate;
        private DateTime? _ArrivedTime;
        private DateTime? _CompletedDate;
        private DateTime? _CompletedTime;
        private DateTime? _CancelledDate;
        private DateTime? _CancelledTime;
        private string _Certificate;
        private string _Quoted;
        private string _DocumentsAttached;
        private string _JobSite;
        private string _Caller;
        private string _CallerPhone;
        private string _CallerMobile;
        private string _CallerEmail;
        private string _SiteContact;
        private string _SiteContactPhone;
        private string _SiteContactMobile;
        private string _SiteContactEmail;

        [Column("Job No", 12)]
        public string JobNo
        {
            get { return _JobNo; }
            set { _JobNo = value; }
        }

        [Column("EasyBuild", 12)]
        public string EasyBuildID
        {
            get { return _EasyBuildID; }
            set { _EasyBuildID = value; }
        }

        [Column("Job Received", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? JobReceivedDate
        {
            get { return _JobReceivedDate; }
            set { _JobReceivedDate = value; }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? JobReceivedTime
        {
            get { return _JobReceivedTime; }
            set { _JobReceivedTime = value; }
        }

        [Column("Response Time", 15, "#0", ColumnAttribute.ColumnAlign.Center)]
        public int ResponseTime
        {
            get { return _ResponseTime; }
            set { _ResponseTime = value; }
        }

        [Column("On Site Time", 15, "#0", ColumnAttribute.ColumnAlign.Center)]
        public int OnSiteTime
        {
            get { return _OnSiteTime; }
            set { _OnSiteTime = value; }
        }

        [Column("Cancel Time", 15, "##", ColumnAttribute.ColumnAlign.Center)]
        public int CancelTime
        {
            get { return _CancelTime; }
            set { _CancelTime = value; }
        }

        [Column("Complete Code", 15)]
        public string CompletionCode
        {
            get { return _CompletionCode; }
            set { _CompletionCode = value; }
        }

        [Column("Job Type", 12)]
        public string JobType
        {
            get { return _JobType; }
            set { _JobType = value; }
        }

        [Column("Job Type Group", 20)]
        public string JobTypeGroup
        {
            get { return _JobTypeGroup; }
            set { _JobTypeGroup = value; }
        }

        [Column("Status", 15)]
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        [Column("Suburb", 30)]
        public string Suburb
        {
            get { return _Suburb; }
            set { _Suburb = value; }
        }

        [Column("Post Code", 12)]
        public string PostCode
        {
            get { return _PostCode; }
            set { _PostCode = value; }
        }

        [Column("Zone", 30)]
        public string Zone
        {
            get { return _Zone; }
            set { _Zone = value; }
        }

        [Column("State", 12)]
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        [Column("Client", 20)]
        public string Client
        {
            get { return _Client; }
            set { _Client = value; }
        }

        [Column("Contractor", 40)]
        public string Contractor
        {
            get { return _Contractor; }
            set { _Contractor = value; }
        }

        [Column("Sales Price", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public decimal SalesPrice
        {
            get { return _SalesPrice; }
            set { _SalesPrice = value; }
        }

        [Column("Job Cost", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public decimal JobCost
        {
            get { return _JobCost; }
            set { _JobCost = value; }
        }

        [Column("Material Spend", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public decimal MaterialSpend
        {
            get { return _MaterialSpend; }
            set { _MaterialSpend = value; }
        }

        [Column("ETA Change Event Note", 40)  ]
        public string NoteText
        {
            get { return _NoteText; }
            set { _NoteText = value; }
        }

        [Column("Dispatched", 20, "dd-MMM-yyyy hh:mm AM/PM;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? DispatchedTime
        {
            get { return _DispatchedTime; }
            set { _DispatchedTime = value; }
        }

        [Column("En-route", 20, "dd-MMM-yyyy hh:mm AM/PM;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? EnRouteTime
        {
            get { return _EnRouteTime; }
            set { _EnRouteTime = value; }
        }

        [Column("Arrived", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? ArrivedDate
        {
            get { return _ArrivedDate; }
            set { _ArrivedDate = value; }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? ArrivedTime
        {
            get { return _ArrivedTime; }
            set { _ArrivedTime = value; }
        }

        [Column("Completed", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CompletedDate
        {
            get { return _CompletedDate; }
            set { _CompletedDate = value; }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CompletedTime
        {
            get { return _CompletedTime; }
            set { _CompletedTime = value; }
        }

        [Column("Cancelled", 20, "dd-MMM-yyyy;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CancelledDate
        {
            get { return _CancelledDate; }
            set { _CancelledDate = value; }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public DateTime? CancelledTime
        {
            get { return _CancelledTime; }
            set { _CancelledTime = value; }
        }

        [Column("Certificate", 15)]
        public string Certificate
        {
            get { return _Certificate; }
            set { _Certificate = value; }
        }

        [Column("Quoted", 15)]
        public string Quoted
        {
            get { return _Quoted; }
            set { _Quoted = value; }
        }

        [Column("Docs", 12)]
        public string DocumentsAttached
        {
            get { return _DocumentsAttached; }
            set { _DocumentsAttached = value; }
        }


        [Column("Job Site", 40)]
        public string JobSite
        {
            get { return _JobSite; }
            set { _JobSite = value; }
        }

        [Column("Caller", 40)]
        public string Caller
        {
            get { return _Caller; }
            set { _Caller = value; }
        }

        [Column("Caller Phone", 25)]
        public string CallerPhone
        {
            get { return _CallerPhone; }
            set { _CallerPhone = value; }
        }

        [Column("Caller Mobile", 20)]
        public string CallerMobile
        {
            get { return _CallerMobile; }
            set { _CallerMobile = value; }
        }

        [Column("Caller Email", 30)]
        public string CallerEmail
        {
            get { return _CallerEmail; }
            set { _CallerEmail = value; }
        }

        [Column("Site Contact", 30)]
        public string SiteContact
        {
            get { return _SiteContact; }
            set { _SiteContact = value; }
        }

        [Column("Site Contact Phone", 25)]
        public string SiteContactPhone
        {
            get { return _SiteContactPhone; }
            set { _SiteContactPhone = value; }
        }

        [Column("Site Contact Mobile", 25)]
        public string SiteContactMobile
        {
            get { return _SiteContactMobile; }
            set { _SiteContactMobile = value; }
        }

        [Column("Site Contact Email", 30)]
        public string SiteContactEmail
        {
            get { return _SiteContactEmail; }
            set { _SiteContactEmail = value; }
        }

        /// <summary>
        /// 转换时区为本来的时间
        /// </summary>
        public KPIUpdateETADTO HandleTimezone(TimeZoneInfo timezoneInfoID)
        {
            if (this.JobReceivedDate.HasValue) this.JobReceivedDate = TimeZoneInfo.ConvertTime(this.JobReceivedDate.Value, timezoneInfoID);
            if (this.JobReceivedTime.HasValue) this.JobReceivedTime = TimeZoneInfo.ConvertTime(this.JobReceivedTime.Value, timezoneInfoID);
            if (this.ArrivedDate.HasValue) this.ArrivedDate = TimeZoneInfo.ConvertTime(this.ArrivedDate.Value, timezoneInfoID);
            if (this.ArrivedTime.HasValue) this.ArrivedTime = TimeZoneInfo.ConvertTime(this.ArrivedTime.Value, timezoneInfoID);
            if (this.DispatchedTime.HasValue) this.DispatchedTime = TimeZoneInfo.ConvertTime(this.DispatchedTime.Value, timezoneInfoID);
            if (this.EnRouteTime.HasValue) this.EnRouteTime = TimeZoneInfo.ConvertTime(this.EnRouteTime.Value, timezoneInfoID);
            if (this.CompletedTime.HasValue) this.CompletedTime = TimeZoneInfo.ConvertTime(this.CompletedTime.Value, timezoneInfoID);
            if (this.CompletedDate.HasValue) this.CompletedDate = TimeZoneInfo.ConvertTime(this.CompletedDate.Value, timezoneInfoID);
            if (this.CancelledDate.HasValue) this.CancelledDate = TimeZoneInfo.ConvertTime(this.CancelledDate.Value, timezoneInfoID);
            if (this.CancelledTime.HasValue) this.CancelledTime = TimeZoneInfo.ConvertTime(this.CancelledTime.Value, timezoneInfoID);

            return this;
        }
    }
}
