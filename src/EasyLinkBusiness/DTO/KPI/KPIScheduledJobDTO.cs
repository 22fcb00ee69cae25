using System;
using System.Diagnostics;

namespace EasyLinkBusiness.DTO.KPI
{
    public class KPIScheduledJobDTO
    {

        public KPIScheduledJobDTO()
        { }


        [Column("Job No", 12)]
        public string JobNo
        {
            get
            {
                return this._JobNo;
            }
            set
            {
                this._JobNo = value;
            }
        }

        [Column("EasyBuild", 12)]
        public string EasyBuildID
        {
            get
            {
                return this._EasyBuildID;
            }
            set
            {
                this._EasyBuildID = value;
            }
        }

        [Column("Job Received", 20, "dd-MMM-yy;;", ColumnAttribute.ColumnAlign.Center)]
        public Nullable<DateTime> JobReceivedDate
        {
            get
            {
                return this._JobReceivedDate;
            }
            set
            {
                this._JobReceivedDate = value;
            }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public Nullable<DateTime> JobReceivedTime
        {
            get
            {
                return this._JobReceivedTime;
            }
            set
            {
                this._JobReceivedTime = value;
            }
        }

        [Column("Complete Code", 15)]
        public string CompletionCode
        {
            get
            {
                return this._CompletionCode;
            }
            set
            {
                this._CompletionCode = value;
            }
        }

        [Column("Job Type", 12)]
        public string JobType
        {
            get
            {
                return this._JobType;
            }
            set
            {
                this._JobType = value;
            }
        }

        [Column("Job Type Group", 20)]
        public string JobTypeGroup
        {
            get
            {
                return this._JobTypeGroup;
            }
            set
            {
                this._JobTypeGroup = value;
            }
        }

        [Column("Status", 15)]
        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        [Column("Scope Type", 20)]
        public string ScopeTypeName
        {
            get
            {
                return this._ScopeTypeName;
            }
            set
            {
                this._ScopeTypeName = value;
            }
        }

        [Column("Scope Of Work", 20)]
        public string ScopeOfWork
        {
            get
            {
                return this._ScopeOfWork;
            }
            set
            {
                this._ScopeOfWork = value;
            }
        }

        [Column("Emergency Description", 40)]
        public string EmergencyDesc
        {
            get
            {
                return this._EmergencyDesc;
            }
            set
            {
                this._EmergencyDesc = value;
            }
        }

        [Column("Appointment", 40)]
        public string Appointment
        {
            get
            {
                return this._Appointment;
            }
            set
            {
                this._Appointment = value;
            }
        }

        [Column("Completed", 20, "dd-MMM-yy;;", ColumnAttribute.ColumnAlign.Center)]
        public Nullable<DateTime> CompletedDate
        {
            get
            {
                return this._CompletedDate;
            }
            set
            {
                this._CompletedDate = value;
            }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public Nullable<DateTime> CompletedTime
        {
            get
            {
                return this._CompletedTime;
            }
            set
            {
                this._CompletedTime = value;
            }
        }

        [Column("Suburb", 30)]
        public string Suburb
        {
            get
            {
                return this._Suburb;
            }
            set
            {
                this._Suburb = value;
            }
        }

        [Column("Post Code", 12)]
        public string PostCode
        {
            get
            {
                return this._PostCode;
            }
            set
            {
                this._PostCode = value;
            }
        }

        [Column("Zone", 30)]
        public string Zone
        {
            get
            {
                return this._Zone;
            }
            set
            {
                this._Zone = value;
            }
        }

        [Column("State", 12)]
        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                this._State = value;
            }
        }

        [Column("Client", 20)]
        public string Client
        {
            get
            {
                return this._Client;
            }
            set
            {
                this._Client = value;
            }
        }

        [Column("Contractor", 40)]
        public string Contractor
        {
            get
            {
                return this._Contractor;
            }
            set
            {
                this._Contractor = value;
            }
        }

        [Column("Sales Price", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public decimal SalesPrice
        {
            get
            {
                return this._SalesPrice;
            }
            set
            {
                this._SalesPrice = value;
            }
        }

        [Column("Job Cost", 20, "$#,##0.00", ColumnAttribute.ColumnAlign.Center)]
        public decimal JobCost
        {
            get
            {
                return this._JobCost;
            }
            set
            {
                this._JobCost = value;
            }
        }

        [Column("Docs", 12)]
        public string DocumentsAttached
        {
            get
            {
                return this._DocumentsAttached;
            }
            set
            {
                this._DocumentsAttached = value;
            }
        }

        [Column("Quotes", 12)]
        public string QuoteAttached
        {
            get
            {
                return this._QuoteAttached;
            }
            set
            {
                this._QuoteAttached = value;
            }
        }

        [Column("Quotes", 12)]
        public string ScopeAttached
        {
            get
            {
                return this._ScopeAttached;
            }
            set
            {
                this._ScopeAttached = value;
            }
        }

        [Column("Administrator", 30)]
        public string Administrator
        {
            get
            {
                return this._Administrator;
            }
            set
            {
                this._Administrator = value;
            }
        }

        [Column("Admin Hours", 15, "##0", ColumnAttribute.ColumnAlign.Center)]
        public int AdminHours
        {
            get
            {
                return this._AdminHours;
            }
            set
            {
                this._AdminHours = value;
            }
        }

        [Column("Job Site", 40)]
        public string JobSite
        {
            get
            {
                return this._JobSite;
            }
            set
            {
                this._JobSite = value;
            }
        }

        [Column("Caller", 40)]
        public string Caller
        {
            get
            {
                return this._Caller;
            }
            set
            {
                this._Caller = value;
            }
        }

        [Column("Caller Phone", 25)]
        public string CallerPhone
        {
            get
            {
                return this._CallerPhone;
            }
            set
            {
                this._CallerPhone = value;
            }
        }

        [Column("Caller Mobile", 20)]
        public string CallerMobile
        {
            get
            {
                return this._CallerMobile;
            }
            set
            {
                this._CallerMobile = value;
            }
        }

        [Column("Caller Email", 30)]
        public string CallerEmail
        {
            get
            {
                return this._CallerEmail;
            }
            set
            {
                this._CallerEmail = value;
            }
        }

        [Column("Site Contact", 30)]
        public string SiteContact
        {
            get
            {
                return this._SiteContact;
            }
            set
            {
                this._SiteContact = value;
            }
        }

        [Column("Site Contact Phone", 25)]
        public string SiteContactPhone
        {
            get
            {
                return this._SiteContactPhone;
            }
            set
            {
                this._SiteContactPhone = value;
            }
        }

        [Column("Site Contact Mobile", 25)]
        public string SiteContactMobile
        {
            get
            {
                return this._SiteContactMobile;
            }
            set
            {
                this._SiteContactMobile = value;
            }
        }

        [Column("Site Contact Email", 30)]
        public string SiteContactEmail
        {
            get
            {
                return this._SiteContactEmail;
            }
            set
            {
                this._SiteContactEmail = value;
            }
        }

        [Column("Lost Date", 30, "dd-MMM-yyyy h:mm AM/PM;;", ColumnAttribute.ColumnAlign.Center)]
        public Nullable<DateTime> LostDate
        {
            get
            {
                return this._LostDate;
            }
            set
            {
                this._LostDate = value;
            }
        }

        [Column("Time", 12, "hh:mm;;", ColumnAttribute.ColumnAlign.Center)]
        public Nullable<DateTime> LostTime
        {
            get
            {
                return this._LostTime;
            }
            set
            {
                this._LostTime = value;
            }
        }

        [Column("Lost Reason", 30)]
        public string LostReason
        {
            get
            {
                return this._LostReason;
            }
            set
            {
                this._LostReason = value;
            }
        }

        [Column("Referrer Client", 30)]
        public string ReferrerClient
        {
            get
            {
                return this._ReferrerClient;
            }
            set
            {
                this._ReferrerClient = value;
            }
        }

        [Column("Referrer Job Type", 30)]
        public string ReferrerJobType
        {
            get
            {
                return this._ReferrerJobType;
            }
            set
            {
                this._ReferrerJobType = value;
            }
        }

        [Column("Referrer Job No", 20)]
        public string ParentJobNo
        {
            get
            {
                return this._ParentJobNo;
            }
            set
            {
                this._ParentJobNo = value;
            }
        }

        public KPIScheduledJobDTO HandleTimezone(TimeZoneInfo timezoneInfoID)
        {
            if (this.JobReceivedDate.HasValue) this.JobReceivedDate = TimeZoneInfo.ConvertTime(this.JobReceivedDate.Value, timezoneInfoID);
            if (this.JobReceivedTime.HasValue) this.JobReceivedTime = TimeZoneInfo.ConvertTime(this.JobReceivedTime.Value, timezoneInfoID);
            if (this.LostDate.HasValue) this.LostDate = TimeZoneInfo.ConvertTime(this.LostDate.Value, timezoneInfoID);
            if (this.LostTime.HasValue) this.LostTime = TimeZoneInfo.ConvertTime(this.LostTime.Value, timezoneInfoID);
            if (this.CompletedDate.HasValue) this.CompletedDate = TimeZoneInfo.ConvertTime(this.CompletedDate.Value, timezoneInfoID);
            if (this.CompletedTime.HasValue) this.CompletedTime = TimeZoneInfo.ConvertTime(this.CompletedTime.Value, timezoneInfoID);
            return this;
        }


        private string mJobNo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobNo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _EasyBuildID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<DateTime> _JobReceivedDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<DateTime> _JobReceivedTime;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CompletionCode;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobTypeGroup;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Status;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ScopeTypeName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ScopeOfWork;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _EmergencyDesc;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Appointment;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<DateTime> _CompletedDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<DateTime> _CompletedTime;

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
        private decimal _SalesPrice;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _JobCost;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _DocumentsAttached;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _QuoteAttached;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ScopeAttached;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Administrator;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _AdminHours;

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
        private Nullable<DateTime> _LostDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<DateTime> _LostTime;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _LostReason;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ReferrerClient;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ReferrerJobType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ParentJobNo;
    }
}
