namespace EasyLinkBusiness.DTO.Job
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;

    using EasyLinkBusiness.ApplicationServices;
    using EasyLinkBusiness.JobData;
    using EasyLinkBusiness.Models;
    using EasyLinkBusiness.Utilities;

    using static EasyLinkGlobals.Enums;

    public class JobHomeServicesCreateDTO
    {
        // Terms
        // CallerContact... refers to the person who made the job
        // Site contact... refers to the person who lives at the job
        // This is a little backwards in that we have to set the customer's name as the 'Site contact' in EasyLink (not as they call us), but we
        // don't generally like having the customer facing side of things to be switched around in this way.

        public JobHomeServicesCreateDTO()
        {
            JobServices = new List<HomeServicesServiceItemDTO>();
        }

        #region "Customer contact details"

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AppointmentDTO _Appointment = null;

        public AppointmentDTO Appointment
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

        public string CustomerContactName
        {
            get
            {
                return _CustomerContactName;
            }
            set
            {
                _CustomerContactName = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CustomerContactName;

        public string CustomerContactPhone
        {
            get
            {
                return _CustomerContactPhone;
            }
            set
            {
                _CustomerContactPhone = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CustomerContactPhone;

        public string CustomerContactMobile
        {
            get
            {
                return _CustomerContactMobile;
            }
            set
            {
                _CustomerContactMobile = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CustomerContactMobile;

        public string CustomerContactEmail
        {
            get
            {
                return _CustomerContactEmail;
            }
            set
            {
                _CustomerContactEmail = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CustomerContactEmail;

        public bool HasSiteContact
        {
            get
            {
                return _HasSiteContact;
            }
            set
            {
                _HasSiteContact = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _HasSiteContact;

        public string SiteContactName
        {
            get
            {
                return _SiteContactName;
            }
            set
            {
                _SiteContactName = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContactName;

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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContactPhone;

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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContactMobile;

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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SiteContactEmail;

        // Miscellaneous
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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _MemberNo;

        public string ContractorNote
        {
            get
            {
                return _ContractorNote;
            }
            set
            {
                _ContractorNote = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ContractorNote;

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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _ExternalJobID;

        public string Job_No
        {
            get
            {
                return _Job_No;
            }
            set
            {
                _Job_No = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Job_No;

        // Suburb details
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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Postcode;

        public string SuburbName
        {
            get
            {
                return _SuburbName;
            }
            set
            {
                _SuburbName = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SuburbName;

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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _SuburbID;

        public string StreetAddress
        {
            get
            {
                return _StreetAddress;
            }
            set
            {
                _StreetAddress = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _StreetAddress;

        // Services
        public List<HomeServicesServiceItemDTO> JobServices
        {
            get
            {
                return _JobServices;
            }
            set
            {
                _JobServices = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<HomeServicesServiceItemDTO> _JobServices;

        // From request
        public int ClientCompanyID
        {
            get
            {
                return _ClientCompanyID;
            }
            set
            {
                _ClientCompanyID = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;

        public JobCreationSource SourceID
        {
            get
            {
                return _SourceID;
            }
            set
            {
                _SourceID = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private JobCreationSource _SourceID;

        public ScheduledJobPaymentType PaymentTypeID
        {
            get
            {
                return _PaymentTypeID;
            }
            set
            {
                _PaymentTypeID = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ScheduledJobPaymentType _PaymentTypeID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _JobTypeName;

        protected internal string JobTypeName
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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? _JobTypeID;

        protected internal int? JobTypeID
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

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal? _PriceMarkup;

        protected internal decimal? PriceMarkup
        {
            get
            {
                return _PriceMarkup;
            }
            set
            {
                _PriceMarkup = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal? _Discount;

        protected internal decimal? Discount
        {
            get
            {
                return _Discount;
            }
            set
            {
                _Discount = value;
            }
        }

        protected internal int? GetFirstJobTypeID()
        {
            if (JobServices == null)
            {
                JobTypeID = null;
                return null;
            }
            else
            {
                MenuEHAClientProduct serviceModel = JobServices.Where(js => js.ServiceModel != default(MenuEHAClientProduct)).Select(js => js.ServiceModel).FirstOrDefault();

                if (serviceModel == null)
                {
                    JobTypeID = null;
                    return null;
                }
                else
                {
                    _baseService = serviceModel;
                    JobTypeID = serviceModel.JobTypeID;
                    return serviceModel.JobTypeID;
                }
            }
        }

        protected internal decimal? GetFirstPriceMarkup()
        {
            if (JobServices == null)
            {
                PriceMarkup = null;
                return null;
            }
            else
            {
                PriceMarkup = JobServices.Select(s => s.PriceMarkup).FirstOrDefault();
                return PriceMarkup;
            }
        }

        protected internal decimal? GetFirstDiscount()
        {
            if (JobServices == null)
            {
                Discount = null;
                return null;
            }
            else
            {
                Discount = JobServices.Where(s => s.Discount.HasValue).Select(s => s.Discount).FirstOrDefault();
                return Discount;
            }
        }

        #endregion

        protected internal NewJobData Parse(int userID, string username, int lanteviaCompanyID)
        {
            // Purpose: Turn this DTO into its equivalent NewJobData object
            // Need to fail if no service
            if (this._baseService == null)
            {
                throw new NullReferenceException("There is no service client product for which to create this job from.");
            }

            NewJobData oRetVal = new NewJobData();

            // Customer contact details
            oRetVal.FullCallerName = this.CustomerContactName;
            oRetVal.CallerSalutationID = 0; // The API doesn't have support for this.

            // Do a hacky pulling off of the first name
            Tuple<string, string> namePair = this.GetCustomerNames(CustomerContactName);
            oRetVal.CallerFirstName = namePair.Item1;
            oRetVal.CallerLastName = namePair.Item2;

            oRetVal.CallerMobile = this.CustomerContactMobile;
            oRetVal.CallerPhone = this.CustomerContactPhone;
            oRetVal.CallerEmail = this.CustomerContactEmail;

            // Miscellaneous
            oRetVal.ClientID = this.ClientCompanyID;
            oRetVal.Description = this.ContractorNote;
            if (string.IsNullOrWhiteSpace(oRetVal.Description))
            {
                oRetVal.Description = "Job created via EasyLink API by client system";
            }

            oRetVal.ETA = 0;
            oRetVal.MemberNo = this.MemberNo;

            if (this.JobTypeID.HasValue)
            {
                oRetVal.JobTypeID = this.JobTypeID.Value;
                oRetVal.JobType = this.JobTypeName;
            }
            else
            {
                oRetVal.JobTypeID = -1;
                oRetVal.JobType = "Unknown";
            }

            // Site contact details
            if (this.HasSiteContact)
            {
                // Do a hacky pulling off of the first name
                namePair = this.GetCustomerNames(SiteContactName);
                oRetVal.FullSiteContactName = this.SiteContactName;
                oRetVal.SiteContactFirstName = namePair.Item1;
                oRetVal.SiteContactLastName = namePair.Item2;
                oRetVal.SiteContactEmail = this.SiteContactEmail;
                oRetVal.SiteContactMobile = this.SiteContactMobile;
                oRetVal.SiteContactPhone = this.SiteContactPhone;
                oRetVal.SiteContactSalutationID = 0; // Not supported in API
            }

            // Suburb details
            // No street number supported.
            oRetVal.StreetNo = string.Empty;
            oRetVal.StreetName = this.StreetAddress;
            oRetVal.StreetTypeID = 0;
            oRetVal.Suburb = this.SuburbName;
            oRetVal.SuburbID = this.SuburbID;
            oRetVal.Postcode = this.Postcode;
            oRetVal.StateID = this._StateID; // Not specified in the above fields
            oRetVal.StateName = this._StateName; // Not in above either
            oRetVal.Address = StreetAddress;
            oRetVal.FullSiteAddress = this.GetFullSiteAddress();

            // From request
            oRetVal.UserID = userID;
            oRetVal.UserName = username;
            oRetVal.WorkTypeID = 2; // Home services =)
            oRetVal.CompanyID = lanteviaCompanyID;

            oRetVal.CountryID = EasyLinkBusiness.ApplicationServices.EasyBuildAS.GetStateCountryID(oRetVal.StateID);
            oRetVal.GSTRate = GSTHelper.GSTByStateID(oRetVal.StateID);

            // Check the job number is not null
            if (string.IsNullOrWhiteSpace(Job_No))
                Job_No = string.Empty;

            // Appointment date
            // Strip off the time zone as it's irrelevant
            if (this.Appointment != null)
                this.Appointment.AppointmentDate = new DateTime(this.Appointment.AppointmentDate.Year, this.Appointment.AppointmentDate.Month, this.Appointment.AppointmentDate.Day);

            return oRetVal;
        }

        protected internal vw_DALDEFENMasterSuburb SetSuburbData(vw_DALDEFENMasterSuburb suburbData)
        {
            // We need to have a postcode for it to be valid and match to a proper suburb
            if (suburbData == null)
                throw new NullReferenceException("No suburb data to initialise job with.");

            this.SuburbName = suburbData.SuburbName;
            this.Postcode = suburbData.PostCode;
            this._StateID = suburbData.StateID;
            this._StateName = suburbData.StateName;

            return suburbData;
        }

        protected internal string GetInstructions()
        {
            StringBuilder builder = new StringBuilder();
            bool hasAppended = false;

            foreach (HomeServicesServiceItemDTO js in this.JobServices)
            {
                if (js.ServiceModel == null)
                    continue;

                if (hasAppended)
                {
                    builder.AppendLine();
                    builder.AppendLine();
                }
                else
                {
                    hasAppended = true;
                }

                builder.Append(js.ServiceModel.Instructions);
            }

            return builder.ToString();
        }

        protected internal string GetInclusions()
        {
            StringBuilder builder = new StringBuilder();
            bool hasAppended = false;

            foreach (HomeServicesServiceItemDTO js in this.JobServices)
            {
                if (js.ServiceModel == null)
                    continue;

                if (hasAppended)
                {
                    builder.AppendLine();
                    builder.AppendLine();
                }
                else
                {
                    hasAppended = true;
                }

                builder.Append(js.ServiceModel.Inclusions);
            }

            return builder.ToString();
        }

        protected internal string GetExclusions()
        {
            StringBuilder builder = new StringBuilder();
            bool hasAppended = false;

            foreach (HomeServicesServiceItemDTO js in this.JobServices)
            {
                if (js.ServiceModel == null)
                    continue;

                if (hasAppended)
                {
                    builder.AppendLine();
                    builder.AppendLine();
                }
                else
                {
                    hasAppended = true;
                }

                builder.Append(js.ServiceModel.Exclusions);
            }

            return builder.ToString();
        }

        protected internal string GetScopeOfWork()
        {
            StringBuilder builder = new StringBuilder();
            bool hasAppended = false;

            foreach (HomeServicesServiceItemDTO js in this.JobServices)
            {
                if (js.ServiceModel == null)
                    continue;

                if (hasAppended)
                {
                    builder.AppendLine();
                    builder.AppendLine();
                }
                else
                {
                    hasAppended = true;
                }

                builder.AppendLine(js.ServiceModel.ProductCode);
            }

            return builder.ToString();
        }

        protected internal List<MenuEHAClientProduct> GetServiceModels()
        {
            if (JobServices == null)
            {
                return new List<MenuEHAClientProduct>();
            }

            return JobServices.Where(js => js.ServiceModel != default(MenuEHAClientProduct)).Select(js => js.ServiceModel).ToList();
        }

        protected internal List<MenuEHAClientProductWithPriceOverride> GetServiceModelsWPO()
        {
            List<MenuEHAClientProductWithPriceOverride> returnedResult = new List<MenuEHAClientProductWithPriceOverride>();

            if (JobServices != null)
            {
                returnedResult = JobServices.Where(js => js.ServiceModel != default(MenuEHAClientProduct)).Select(js => new MenuEHAClientProductWithPriceOverride() { Base_MenuEHAClientProduct = js.ServiceModel, OverridePrice = js.OverridePrice }).ToList();
            }

            return returnedResult;
        }

        #region "Private Methods"

        private string GetFullSiteAddress()
        {
            // We don't have a street number address so we just throw it in.
            return this.StreetAddress + " " + this.SuburbName + " " + this._StateName + " " + this.Postcode;
        }

        private Tuple<string, string> GetCustomerNames(string nameToDealWith)
        {
            // Deal with names: For now, just pull apart first vs last by looking for the space. If it can't find a space, it'll make it all last name. Sorry.
            string[] pieces = nameToDealWith.Split(System.Convert.ToChar(" "));

            if (pieces.Count() == 2)
            {
                return new Tuple<string, string>(pieces[0], pieces[1]);
            }
            else if (pieces.Count() < 2)
            {
                return new Tuple<string, string>("?", nameToDealWith);
            }
            else
            {
                return new Tuple<string, string>(pieces[0], nameToDealWith.Substring(pieces[0].Length));
            }
        }

        #endregion

        #region "Sub-classes"

        public class AppointmentDTO
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private DateTime _AppointmentDate;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _AppointmentTimeslotID;

            public DateTime AppointmentDate
            {
                get
                {
                    return this._AppointmentDate;
                }
                set
                {
                    this._AppointmentDate = value;
                }
            }

            public int AppointmentTimeslotID
            {
                get
                {
                    return this._AppointmentTimeslotID;
                }
                set
                {
                    this._AppointmentTimeslotID = value;
                }
            }

            public AppointmentDTO(DateTime appointmentDate, int appointmentTimeSlotID)
            {
                this.AppointmentDate = appointmentDate;
                this.AppointmentTimeslotID = appointmentTimeSlotID;
            }
        }

        public class MenuEHAClientProductWithPriceOverride
        {
            public MenuEHAClientProduct Base_MenuEHAClientProduct
            {
                get
                {
                    return _Base_MenuEHAClientProduct;
                }
                set
                {
                    _Base_MenuEHAClientProduct = value;
                }
            }

            public decimal? OverridePrice
            {
                get
                {
                    return _OverridePrice;
                }
                set
                {
                    _OverridePrice = value;
                }
            }

            public MenuEHAClientProductWithPriceOverride()
            {
                _Base_MenuEHAClientProduct = new MenuEHAClientProduct();
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private MenuEHAClientProduct _Base_MenuEHAClientProduct;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private decimal? _OverridePrice;
        }
        
        public class HomeServicesServiceItemTriagePair
        {
            public HomeServicesServiceItemTriagePair()
            {
            }

            public string Question
            {
                get
                {
                    return _Question;
                }
                set
                {
                    _Question = value;
                }
            }

            public string Answer
            {
                get
                {
                    return _Answer;
                }
                set
                {
                    _Answer = value;
                }
            }

            public bool? ShowOnSOW
            {
                get
                {
                    return _ShowOnSOW;
                }
                set
                {
                    _ShowOnSOW = value;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _Question;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _Answer;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private bool? _ShowOnSOW;
        }

        public class HomeServicesServiceItemDTO
        {
            public HomeServicesServiceItemDTO()
            {
                this.TriageQuestions = new List<string>();
                this.TriagePairs = new List<HomeServicesServiceItemTriagePair>();
            }

            public string ExternalServiceID
            {
                get
                {
                    return _ExternalServiceID;
                }
                set
                {
                    _ExternalServiceID = value;
                }
            }

            public decimal PriceMarkup
            {
                get
                {
                    return _PriceMarkup;
                }
                set
                {
                    _PriceMarkup = value;
                }
            }

            public decimal? Discount
            {
                get
                {
                    return _Discount;
                }
                set
                {
                    _Discount = value;
                }
            }

            public decimal? OverridePrice
            {
                get
                {
                    return _OverridePrice;
                }
                set
                {
                    _OverridePrice = value;
                }
            }

            public int ServiceID
            {
                get
                {
                    return _ServiceID;
                }
                set
                {
                    _ServiceID = value;
                }
            }

            public List<string> TriageQuestions
            {
                get
                {
                    return _TriageQuestions;
                }
                set
                {
                    _TriageQuestions = value;
                }
            }

            public List<HomeServicesServiceItemTriagePair> TriagePairs
            {
                get
                {
                    return _TriagePairs;
                }
                set
                {
                    _TriagePairs = value;
                }
            }

            protected internal MenuEHAClientProduct ServiceModel
            {
                get
                {
                    return _ServiceModel;
                }
                set
                {
                    _ServiceModel = value;
                }
            }

            protected internal int? GetJobTypeID()
            {
                if (ServiceModel == null)
                {
                    return null;
                }

                return ServiceModel.JobTypeID;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _ExternalServiceID;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private decimal _PriceMarkup;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private decimal? _Discount;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private decimal? _OverridePrice;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _ServiceID;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private List<string> _TriageQuestions;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private List<HomeServicesServiceItemTriagePair> _TriagePairs;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private MenuEHAClientProduct _ServiceModel;
        }

        #endregion


        private int _StateID;
        private string _StateName;

        /// <summary>
        /// Private field that is meant to store the service we are building up the job from. We don't always know which service to use yet, so we store it indirectly until it's time to parse this DTO into a job.
        /// </summary>
        private MenuEHAClientProduct _baseService;
    }
}
