using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.JobData;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobHomeScheduledCreateDTO
    {
        public class AppointmentDTO
        {
            public DateTime AppointmentDate
            {
                get;

                set;
            }

            public int AppointmentTimeslotID
            {
                get;
                set;
            }

            public AppointmentDTO(DateTime appointmentDate, int appointmentTimeSlotID)
            {
                this.AppointmentDate = appointmentDate;
                this.AppointmentTimeslotID = appointmentTimeSlotID;
            }
        }

        public class HomeScheduledServiceItemDTO
        {
            public string ExternalServiceID
            {
                get;
                set;
            }

            public decimal PriceMarkup
            {
                get;
                set;
            }

            public decimal? Discount
            {
                get;
                set;
            }

            public int ServiceID
            {
                get;
                set;
            }

            public List<string> TriageQuestions
            {
                get;
                set;
            }

            protected internal MenuEHAClientProduct ServiceModel
            {
                get;
                set;
            }

            public HomeScheduledServiceItemDTO()
            {
                this.TriageQuestions = new List<string>();
            }

            protected internal int? GetJobTypeID()
            {
                return this.ServiceModel?.JobTypeID;
            }
        }

        public JobHomeScheduledCreateDTO()
        {
            this.JobServices = new List<HomeScheduledServiceItemDTO>();

        }

        public AppointmentDTO Appointment
        {
            get;
            set;
        }

        public string CustomerContactName
        {
            get;
            set;
        }

        public string CustomerContactPhone
        {
            get;
            set;
        }

        public string CustomerContactMobile
        {
            get;
            set;
        }

        public string CustomerContactEmail
        {
            get;
            set;
        }

        public bool HasSiteContact
        {
            get;
            set;
        }

        public string SiteContactName
        {
            get;
            set;
        }

        public string SiteContactPhone
        {
            get;
            set;
        }

        public string SiteContactMobile
        {
            get;
            set;
        }

        public string SiteContactEmail
        {
            get;
            set;
        }

        public string MemberNo
        {
            get;
            set;
        }

        public string ContractorNote
        {
            get;
            set;
        }

        public string ExternalJobID
        {
            get;
            set;
        }

        public string Job_No
        {
            get;
            set;
        }

        public string Postcode
        {
            get;
            set;
        }

        public string SuburbName
        {
            get;
            set;
        }

        public int SuburbID
        {
            get;
            set;
        }

        public string StreetAddress
        {
            get;
            set;
        }

        public List<HomeScheduledServiceItemDTO> JobServices
        {
            get;
            set;
        }

        public int ClientCompanyID
        {
            get;
            set;
        }

        public JobCreationSource SourceID
        {
            get;
            set;
        }

        public ScheduledJobPaymentType PaymentTypeID
        {
            get;
            set;
        }

        protected internal string JobTypeName
        {
            get;
            set;
        }

        protected internal int? JobTypeID
        {
            get;
            set;
        }

        protected internal decimal? PriceMarkup
        {
            get;
            set;
        }

        protected internal decimal? Discount
        {
            get;
            set;
        }

        private MenuEHAClientProduct _baseService = null;
        private int _StateID;
        private string _StateName;

        protected internal int? GetFirstJobTypeID()
        {
            if (this.JobServices == null)
            {
                this.JobTypeID = null;
            }
            else
            {
                var service = this.JobServices.Where(js => js.ServiceModel != null).Select(js => js.ServiceModel).FirstOrDefault();
                if (service == null)
                {
                    this.JobTypeID = null;
                } else
                {
                    this._baseService = service;
                    this.JobTypeID = service.JobTypeID;
                }
            }
            return this.JobTypeID;
        }

        protected internal decimal? GetFirstPriceMarkup()
        {
            if (this.JobServices == null)            
            {
                this.PriceMarkup = null;
            }
            else
            {
                this.PriceMarkup = this.JobServices.Select(s => s.PriceMarkup).FirstOrDefault();
            }
            return this.PriceMarkup;
        }

        protected internal decimal? GetFirstDiscount()
        {
            if (this.JobServices == null)
            {
                this.Discount = null;
            }
            else
            {
                this.Discount = this.JobServices.Where(s => s.Discount.HasValue).Select(s => s.Discount).FirstOrDefault();
            }
            return this.Discount;
        }

        protected internal NewJobData Parse(int userID, string username, int lanteviaCompanyID)
        {
            if (this._baseService == null)
            {
                throw new NullReferenceException("There is no service client product for which to create this job from.");
            }

            var parsed = new NewJobData();
            parsed.FullCallerName = this.CustomerContactName;
            parsed.CallerSalutationID = 0;
            var names = this.GetCustomerNames(this.CustomerContactName);
            parsed.CallerFirstName = names.Item1;
            parsed.CallerLastName = names.Item2;
            parsed.CallerMobile = this.CustomerContactMobile;
            parsed.CallerPhone = this.CustomerContactPhone;
            parsed.CallerEmail = this.CustomerContactEmail;
            parsed.ClientID = this.ClientCompanyID;
            parsed.Description = this.ContractorNote;
            if (string.IsNullOrWhiteSpace(parsed.Description))
            {
                parsed.Description = "Job created via EasyLink API by client system";
            }

            parsed.ETA = 0;
            parsed.MemberNo = this.MemberNo;
            if (this.JobTypeID.HasValue)
            {
                parsed.JobTypeID = this.JobTypeID.Value;
                parsed.JobType = this.JobTypeName;
            }
            else
            {
                parsed.JobTypeID = -1;
                parsed.JobType = "Unknown";
            }

            if (this.HasSiteContact)
            {
                var contactNames = this.GetCustomerNames(this.SiteContactName);
                parsed.FullSiteContactName = this.SiteContactName;
                parsed.SiteContactFirstName = contactNames.Item1;
                parsed.SiteContactLastName = contactNames.Item2;
                parsed.SiteContactEmail = this.SiteContactEmail;
                parsed.SiteContactMobile = this.SiteContactMobile;
                parsed.SiteContactPhone = this.SiteContactPhone;
                parsed.SiteContactSalutationID = 0;
            }

            parsed.StreetNo = string.Empty;
            parsed.StreetName = this.StreetAddress;
            parsed.StreetTypeID = 0;
            parsed.Suburb = this.SuburbName;
            parsed.SuburbID = this.SuburbID;
            parsed.Postcode = this.Postcode;
            parsed.StateID = this._StateID;
            parsed.StateName = this._StateName;
            parsed.Address = this.StreetAddress;
            parsed.FullSiteAddress = this.GetFullSiteAddress();
            parsed.UserID = userID;
            parsed.UserName = username;
            parsed.WorkTypeID = 2;
            parsed.CompanyID = lanteviaCompanyID;
            parsed.CountryID = EasyBuildAS.GetStateCountryID(parsed.StateID);
            parsed.GSTRate = GSTHelper.GSTByStateID(parsed.StateID);
            if (string.IsNullOrWhiteSpace(this.Job_No))
            {
                this.Job_No = string.Empty;
            }

            // strip time out of booking
            if (this.Appointment != null)
            {
                this.Appointment.AppointmentDate = new DateTime(this.Appointment.AppointmentDate.Year, this.Appointment.AppointmentDate.Month, this.Appointment.AppointmentDate.Day);
            }

            return parsed;
        }

        private string GetFullSiteAddress()
        {
            return this.StreetAddress + " " + this.SuburbName + " " + this._StateName + " " + this.Postcode;
        }

        private Tuple<string, string> GetCustomerNames(string nameToDealWith)
        {
            var nameSplit = nameToDealWith.Split(Convert.ToChar(" "));
            if (nameSplit.Count() == 2)
            {
                return new Tuple<string, string>(nameSplit[0], nameSplit[1]);
            } else if (nameSplit.Count() < 2)
            {
                return new Tuple<string, string>("?", nameToDealWith);
            } else
            {
                return new Tuple<string, string>(nameSplit[0], nameToDealWith.Substring(nameSplit[0].Length));
            }
        }

        protected internal vw_DALDEFENMasterSuburb SetSuburbData(vw_DALDEFENMasterSuburb suburbData)
        {
            if (suburbData == null)
            {
                throw new NullReferenceException("No suburb data to initialise job with.");
            }

            this.SuburbName = suburbData.SuburbName;
            this.Postcode = suburbData.PostCode;            
            this._StateID = suburbData.StateID;
            this._StateName = suburbData.StateName;

            return suburbData;
        }

        protected internal string GetInstructions()
        {
            StringBuilder instructions = new StringBuilder();
            bool first = false;
            foreach (var jobService in this.JobServices)
            {
                if (jobService.ServiceModel != null)
                {
                    if (first)
                    {
                        instructions.AppendLine();
                        instructions.AppendLine();
                    } else
                    {
                        first = true;
                    }

                    instructions.Append(jobService.ServiceModel.Instructions);
                }
            }

            return instructions.ToString();
        }

        protected internal string GetInclusions()
        {
            StringBuilder inclusions = new StringBuilder();
            bool first = false;
            foreach (var jobService in this.JobServices)
            {
                if (jobService.ServiceModel != null)
                {
                    if (first)
                    {
                        inclusions.AppendLine();
                        inclusions.AppendLine();
                    }
                    else
                    {
                        first = true;
                    }

                    inclusions.Append(jobService.ServiceModel.Inclusions);
                }
            }

            return inclusions.ToString();
        }

        protected internal string GetExclusions()
        {
            StringBuilder exclusions = new StringBuilder();
            bool first = false;
            foreach (var jobService in this.JobServices)
            {
                if (jobService.ServiceModel != null)
                {
                    if (first)
                    {
                        exclusions.AppendLine();
                        exclusions.AppendLine();
                    }
                    else
                    {
                        first = true;
                    }

                    exclusions.Append(jobService.ServiceModel.Exclusions);
                }
            }

            return exclusions.ToString();
        }

        protected internal string GetScopeOfWork()
        {
            StringBuilder scopeOfWork = new StringBuilder();
            bool first = false;
            foreach (var jobService in this.JobServices)
            {
                if (jobService.ServiceModel != null)
                {
                    if (first)
                    {
                        scopeOfWork.AppendLine();
                        scopeOfWork.AppendLine();
                    }
                    else
                    {
                        first = true;
                    }

                    scopeOfWork.AppendLine(jobService.ServiceModel.ProductCode);
                    scopeOfWork.AppendLine();
                    scopeOfWork.Append(jobService.ServiceModel.Description);
                }
            }

            return scopeOfWork.ToString();
        }

        protected internal List<MenuEHAClientProduct> GetServiceModels()
        {
            if (this.JobServices == null)
            {
                return new List<MenuEHAClientProduct>();
            }
            else
            {
                return this.JobServices.Where(js => js.ServiceModel != null).Select(js => js.ServiceModel).ToList();
            }
        }
    }
}
