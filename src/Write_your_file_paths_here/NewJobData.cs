using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.JobData
{
    public class NewJobData
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FullCallerName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _CallerSalutationID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerFirstName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerLastName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerPhone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerMobile;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerEmail;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FullSiteContactName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _SiteContactSalutationID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactFirstName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactLastName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactPhone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactMobile;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SiteContactEmail;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ClientID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _MemberNo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _JobTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Address;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StreetNo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StreetName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _StreetTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _SuburbID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Suburb;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Postcode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FullSiteAddress;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Description;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ETA;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _StateID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _StateName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _UserID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _UserName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _WorkTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private JobVendor _Vendor;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _CompanyID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _ReferrerClientID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int? _ReferrerJobTypeID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private decimal _GSTRate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _CountryID;
        public string FullCallerName
        {
            get
            {
                return _FullCallerName;
            }

            set
            {
                _FullCallerName = value;
            }
        }

        public int CallerSalutationID
        {
            get
            {
                return _CallerSalutationID;
            }

            set
            {
                _CallerSalutationID = value;
            }
        }

        public string CallerFirstName
        {
            get
            {
                return _CallerFirstName;
            }

            set
            {
                _CallerFirstName = value;
            }
        }

        public string CallerLastName
        {
            get
            {
                return _CallerLastName;
            }

            set
            {
                _CallerLastName = value;
            }
        }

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

        public string FullSiteContactName
        {
            get
            {
                return _FullSiteContactName;
            }

            set
            {
                _FullSiteContactName = value;
            }
        }

        public int SiteContactSalutationID
        {
            get
            {
                return _SiteContactSalutationID;
            }

            set
            {
                _SiteContactSalutationID = value;
            }
        }

        public string SiteContactFirstName
        {
            get
            {
                return _SiteContactFirstName;
            }

            set
            {
                _SiteContactFirstName = value;
            }
        }

        public string SiteContactLastName
        {
            get
            {
                return _SiteContactLastName;
            }

            set
            {
                _SiteContactLastName = value;
            }
        }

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

        public int ClientID
        {
            get
            {
                return _ClientID;
            }

            set
            {
                _ClientID = value;
            }
        }

        public string MemberNo
        {
            get
            {
                return _MemberNo;
            }

            set
            {
                _MemberNo = value;
            }
        }

        public int JobTypeID
        {
            get
            {
                return _JobTypeID;
            }

            set
            {
                _JobTypeID = value;
            }
        }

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

        public string Address
        {
            get
            {
                return _Address;
            }

            set
            {
                _Address = value;
            }
        }

        public string StreetNo
        {
            get
            {
                return _StreetNo;
            }

            set
            {
                _StreetNo = value;
            }
        }

        public string StreetName
        {
            get
            {
                return _StreetName;
            }

            set
            {
                _StreetName = value;
            }
        }

        public int StreetTypeID
        {
            get
            {
                return _StreetTypeID;
            }

            set
            {
                _StreetTypeID = value;
            }
        }

        public int SuburbID
        {
            get
            {
                return _SuburbID;
            }

            set
            {
                _SuburbID = value;
            }
        }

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

        public string Postcode
        {
            get
            {
                return _Postcode;
            }

            set
            {
                _Postcode = value;
            }
        }

        public string FullSiteAddress
        {
            get
            {
                return _FullSiteAddress;
            }

            set
            {
                _FullSiteAddress = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                _Description = value;
            }
        }

        public int ETA
        {
            get
            {
                return _ETA;
            }

            set
            {
                _ETA = value;
            }
        }

        public int StateID
        {
            get
            {
                return _StateID;
            }

            set
            {
                _StateID = value;
            }
        }

        public string StateName
        {
            get
            {
                return _StateName;
            }

            set
            {
                _StateName = value;
            }
        }

        public int UserID
        {
            get
            {
                return _UserID;
            }

            set
            {
                _UserID = value;
            }
        }

        public string UserName
        {
            get
            {
                return _UserName;
            }

            set
            {
                _UserName = value;
            }
        }

        public int WorkTypeID
        {
            get
            {
                return _WorkTypeID;
            }

            set
            {
                _WorkTypeID = value;
            }
        }

        public JobVendor Vendor
        {
            get
            {
                return _Vendor;
            }

            set
            {
                _Vendor = value;
            }
        }

        public int CompanyID
        {
            get
            {
                return _CompanyID;
            }

            set
            {
                _CompanyID = value;
            }
        }

        protected internal int? ReferrerClientID
        {
            get
            {
                return _ReferrerClientID;
            }

            set
            {
                _ReferrerClientID = value;
            }
        }

        protected internal int? ReferrerJobTypeID
        {
            get
            {
                return _ReferrerJobTypeID;
            }

            set
            {
                _ReferrerJobTypeID = value;
            }
        }

        public decimal GSTRate
        {
            get
            {
                return _GSTRate;
            }

            set
            {
                _GSTRate = value;
            }
        }

        public int CountryID
        {
            get
            {
                return _CountryID;
            }

            set
            {
                _CountryID = value;
            }
        }

        public NewJobData()
        {
            Vendor = null;
        }

        public void OverrideJobData(NewJobData OverrideInfo)
        {
            ReferrerClientID = null;
            ReferrerJobTypeID = null;
            if (ClientID > 0)
                ReferrerClientID = ClientID;
            if (JobTypeID > 0)
                ReferrerJobTypeID = JobTypeID;
            FullCallerName = string.IsNullOrEmpty(OverrideInfo.FullCallerName) ? FullCallerName : OverrideInfo.FullCallerName;
            CallerSalutationID = Conversions.ToInteger(OverrideInfo.CallerSalutationID == 0 ? CallerSalutationID : OverrideInfo.CallerSalutationID);
            CallerFirstName = string.IsNullOrEmpty(OverrideInfo.CallerFirstName) ? CallerFirstName : OverrideInfo.CallerFirstName;
            CallerLastName = string.IsNullOrEmpty(OverrideInfo.CallerLastName) ? CallerLastName : OverrideInfo.CallerLastName;
            CallerPhone = string.IsNullOrEmpty(OverrideInfo.CallerPhone) ? CallerPhone : OverrideInfo.CallerPhone;
            CallerMobile = string.IsNullOrEmpty(OverrideInfo.CallerMobile) ? CallerMobile : OverrideInfo.CallerMobile;
            CallerEmail = string.IsNullOrEmpty(OverrideInfo.CallerEmail) ? CallerEmail : OverrideInfo.CallerEmail;
            FullSiteContactName = string.IsNullOrEmpty(OverrideInfo.FullSiteContactName) ? FullSiteContactName : OverrideInfo.FullSiteContactName;
            SiteContactSalutationID = Conversions.ToInteger(OverrideInfo.SiteContactSalutationID == 0 ? SiteContactSalutationID : OverrideInfo.SiteContactSalutationID);
            SiteContactFirstName = string.IsNullOrEmpty(OverrideInfo.SiteContactFirstName) ? SiteContactFirstName : OverrideInfo.SiteContactFirstName;
            SiteContactLastName = string.IsNullOrEmpty(OverrideInfo.SiteContactLastName) ? SiteContactLastName : OverrideInfo.SiteContactLastName;
            SiteContactPhone = string.IsNullOrEmpty(OverrideInfo.SiteContactPhone) ? SiteContactPhone : OverrideInfo.SiteContactPhone;
            SiteContactMobile = string.IsNullOrEmpty(OverrideInfo.SiteContactMobile) ? SiteContactMobile : OverrideInfo.SiteContactMobile;
            SiteContactEmail = string.IsNullOrEmpty(OverrideInfo.SiteContactEmail) ? SiteContactEmail : OverrideInfo.SiteContactEmail;
            ClientID = Conversions.ToInteger(OverrideInfo.ClientID == 0 ? ClientID : OverrideInfo.ClientID);
            MemberNo = string.IsNullOrEmpty(OverrideInfo.MemberNo) ? MemberNo : OverrideInfo.MemberNo;
            JobTypeID = Conversions.ToInteger(OverrideInfo.JobTypeID == 0 ? JobTypeID : OverrideInfo.JobTypeID);
            JobType = string.IsNullOrEmpty(OverrideInfo.JobType) ? JobType : OverrideInfo.JobType;
            Address = string.IsNullOrEmpty(OverrideInfo.Address) ? Address : OverrideInfo.Address;
            StreetNo = string.IsNullOrEmpty(OverrideInfo.StreetNo) ? StreetNo : OverrideInfo.StreetNo;
            StreetName = string.IsNullOrEmpty(OverrideInfo.StreetName) ? StreetName : OverrideInfo.StreetName;
            StreetTypeID = Conversions.ToInteger(OverrideInfo.StreetTypeID == 0 ? StreetTypeID : OverrideInfo.StreetTypeID);
            SuburbID = Conversions.ToInteger(OverrideInfo.SuburbID == 0 ? SuburbID : OverrideInfo.SuburbID);
            Suburb = string.IsNullOrEmpty(OverrideInfo.Suburb) ? Suburb : OverrideInfo.Suburb;
            Postcode = string.IsNullOrEmpty(OverrideInfo.Postcode) ? Postcode : OverrideInfo.Postcode;
            FullSiteAddress = string.IsNullOrEmpty(OverrideInfo.FullSiteAddress) ? FullSiteAddress : OverrideInfo.FullSiteAddress;
            Description = string.IsNullOrEmpty(OverrideInfo.Description) ? Description : OverrideInfo.Description;
            ETA = Conversions.ToInteger(OverrideInfo.ETA == 0 ? ETA : OverrideInfo.ETA);
            StateID = Conversions.ToInteger(OverrideInfo.StateID == 0 ? StateID : OverrideInfo.StateID);
            CountryID = Conversions.ToInteger(OverrideInfo.CountryID == 0 ? CountryID : OverrideInfo.CountryID);
            StateName = string.IsNullOrEmpty(OverrideInfo.StateName) ? StateName : OverrideInfo.StateName;
            UserID = Conversions.ToInteger(OverrideInfo.UserID == 0 ? UserID : OverrideInfo.UserID);
            UserName = string.IsNullOrEmpty(OverrideInfo.UserName) ? UserName : OverrideInfo.UserName;
            WorkTypeID = Conversions.ToInteger(OverrideInfo.WorkTypeID == 0 ? WorkTypeID : OverrideInfo.WorkTypeID);
            if (OverrideInfo.Vendor != null)
            {
                Vendor = new JobVendor(0);
                Vendor.UserID = OverrideInfo.Vendor.UserID;
                Vendor.VendorID = OverrideInfo.Vendor.VendorID;
                Vendor.VendorName = OverrideInfo.Vendor.VendorName;
            }

            CompanyID = OverrideInfo.CompanyID == 0 ? CompanyID : OverrideInfo.CompanyID;

            // A job type of -1 is reset to unset
            if (JobTypeID == -1)
                JobTypeID = 0;
        }
    }
}
