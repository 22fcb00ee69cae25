using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Text;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.Models;
using System.Reflection;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;
using System.ComponentModel.DataAnnotations.Schema;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using System.Data.Entity;

namespace EasyLinkBusiness.DataTransformServices.Job
{
    public class JALREBEXJobReconcilliationDTS : IDataTransFormService
    {
        public class JobReconcilliationParameters : IDataTransformParameters
        {
            public string Filename { get; set; }
            public bool GenerateHeader { get; set; }
            public string SuperType { get; set; }

            //custom params
            public bool UserRequested { get; set; }

            [ScheduledExtractParamAttribute("Client Company", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetClientCompaniesForFilter")]
            public int? ClientCompanyFilter { get; set; }
            [ScheduledExtractParamAttribute("Select Date Range", ScheduledExtractParamAttribute.ControlTypes.DateRangePicker)]
            public DateTime? StartDateFilter { get; set; }
            public DateTime? EndDateFilter { get; set; }
            public int UserID { get; set; }

            public IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
            {
                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty).Replace(".XLS", string.Empty).Replace(".XLSX", string.Empty);

                //place current dateime for date suffix in filename
                if (reportSettings.RunDateInFilename)
                    reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}", extractGenerationTimestamp.ToString("dd_MMM_yyyy"));

                //assign back file name
                if (reportSettings.ExtractAsCSV)
                    reportSettings.FileName = reportSettings.FileName + ".CSV";
                else
                    reportSettings.FileName = reportSettings.FileName + ".XLSX";

                this.Filename = reportSettings.FileName;

                ReportGenerationSettings.DateRange range = reportSettings.GetQueryDateRange(extractGenerationTimestamp);
                this.StartDateFilter = range.StartDate;
                this.EndDateFilter = range.EndDate;

                if (EndDateFilter.HasValue)
                    this.EndDateFilter = this.EndDateFilter.Value.AddDays(-1);

                return this;
            }

            public string Serialize()
            {
                System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(this.GetType());
                using (var sw = new System.IO.StringWriter())
                {
                    x.Serialize(sw, this);
                    return sw.ToString();
                }
            }
        }

        private JobReconcilliationParameters _Params;
        public JobReconcilliationParameters Params
        {
            get { return _Params; }
        }

        private List<int> _MemberIDList;
        public List<int> MemberIDList
        {
            get { return _MemberIDList; }
        }

        public bool CanBeScheduled
        {
            get { return true; }
        }

        private List<Models.PublicHoliday> _PublicHols;
        private List<ClientCompanyInternalCompany> _ClientHours;
        private SortedList<int, EasyLinkKVP<int, string>> _ProductManagerLookup;
        private IncidentProductHelper _IncidentProducts;
        private SortedList<int, int> _ClientSubscriptionPeriod;

        private ClientMappingServiceHelper _clientCompanyMappingHelper;
        private List<int> _clientIDList;

        private List<additionaData> _additionalPageData;

        public JALREBEXJobReconcilliationDTS()
        {
            _Params = new JobReconcilliationParameters();
            _Params.SuperType = _Params.GetType().AssemblyQualifiedName;
            _Params.UserRequested = true;
            _MemberIDList = new List<int>();
            _ClientSubscriptionPeriod = new SortedList<int, int>();
            _clientCompanyMappingHelper = new ClientMappingServiceHelper();
            _additionalPageData = new List<additionaData>();
        }

        private JobReconcilliationParameters CastParams(IDataTransformParameters @params)
        {
            if (@params is JobReconcilliationParameters)
                return (JobReconcilliationParameters)@params;
            else
            {
                throw new InvalidCastException("The parameters passed in are not of the correct type");
            }
        }

        public IDataTransformParameters CreateParameterObject()
        {
            JobReconcilliationParameters newParamObject = new JobReconcilliationParameters();
            newParamObject.SuperType = newParamObject.GetType().AssemblyQualifiedName;
            newParamObject.UserRequested = true;

            return newParamObject;
        }

        public Type GetParameterType()
        {
            return typeof(JobReconcilliationParameters);
        }

        public string GenerateTransformAsCSV(IDataTransformParameters @params)
        {
            _Params = CastParams(@params);
            if (string.IsNullOrWhiteSpace(_Params.Filename))
                _Params.Filename = GetDefaultCSVFilename();

            Initialise();
            return GetCSV(GetExportDTO());
        }

        public Byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            _Params = CastParams(@params);
            if (string.IsNullOrWhiteSpace(_Params.Filename))
                _Params.Filename = GetDefaultExcelFilename();

            Initialise();
            return ExcelFunctions.GetExcel("Incident Reconcilliation Export", "Incidents", GetExportDTO());
        }

        #region Parameter Lookups

        public List<EasyLinkKVP<string, string>> GetClientCompaniesForFilter(params object[] args)
        {
            int clientCompanyID = 0;
            if (args != null)
            {
                if (args.Length > 0)
                    int.TryParse(Convert.ToString(args[0]), out clientCompanyID);
            }

            return ClientCompanyAS.GetJALVIRENClientListForDDL(clientCompanyID, true);
        }
        #endregion

        #region Data Retrieval Methods

        private string GetDefaultExcelFilename()
        {
            return string.Format("Incident_RCTI_Reconcilliation_{0}.xlsx", DateTime.Now.ToString("dd_MMM_yyyy"));
        }
        private string GetDefaultCSVFilename()
        {
            return string.Format("Incident_RCTI_Reconcilliation_{0}.csv", DateTime.Now.ToString("dd_MMM_yyyy"));
        }

        //load relevant lookups
        private void Initialise()
        {
            _PublicHols = LoadPublicHolidays();
            _ClientHours = LoadClientHours();
            _ProductManagerLookup = LoadProductManagerLookup(_Params.ClientCompanyFilter);

            _clientIDList = new List<int>();
            if(_Params.ClientCompanyFilter.HasValue)
                _clientIDList = _clientCompanyMappingHelper.getMappedProcessClients(_Params.ClientCompanyFilter.Value);
            _IncidentProducts = new IncidentProductHelper(_clientIDList.Count > 0 ? null : _Params.ClientCompanyFilter);
        }

        private List<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO> GetExportDTO()
        {
            List<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO> returnList = new List<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO>();
            _MemberIDList = new List<int>();

            //get details
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC ctx = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
            {
                EasyLinkBusiness.DataAccess.Repository.Job.vw_JobExportRepository jobrepo = new EasyLinkBusiness.DataAccess.Repository.Job.vw_JobExportRepository(ctx);
                _jobRepo = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(ctx);

                IQueryable<vw_EHAJobExport> q1;
                if (_clientIDList.Count > 0)
                    q1 = jobrepo.GetQueryForExport(_clientIDList, _Params.StartDateFilter, _Params.EndDateFilter).OrderBy(j => j.ID);
                else
                    q1 = jobrepo.GetQueryForExport(_Params.ClientCompanyFilter, _Params.StartDateFilter, _Params.EndDateFilter).OrderBy(j => j.ID);

                var orderedResults = q1.Where(j => (j.StatusID == 3 || j.StatusID == 2));

                List<vw_EHAJobExport> pageResults = null;
                int pageIndex = 1;
                do
                {
                    int skipAmount = (pageIndex - 1) * 1000;

                    pageResults = orderedResults.Skip(skipAmount).Take(1000).ToList();
                    
                    //load incident products
                    _IncidentProducts.LoadIncidentProducts(pageResults);
                    setAdditionalFields(pageResults);

                    returnList.AddRange(TransposeExport(pageResults));

                    pageIndex++;
                } while (pageResults != null && pageResults.Count != 0);
            }

            _MemberIDList = MemberIDList.Distinct().ToList();

            return returnList;
        }

        private EasyLinkBusiness.DataAccess.Repository.Job.JobRepository _jobRepo;

        private class additionaData
        {
            public int JobID;
            public decimal? JobCost;
            public bool? Certificate;
            public DateTime? IN_DateTime;
        }

        private void setAdditionalFields(List<vw_EHAJobExport> jobs)
        {
            List<int> jobIDs = jobs.Select(x => x.ID).ToList();

            List<additionaData> addData = _jobRepo.GetQuery().Where(x => jobIDs.Contains(x.ID)).Select(j => new additionaData()
            {
                JobID = j.ID,
                JobCost = j.VendorPrice,
                Certificate = j.Certificate,
                IN_DateTime = j.IN_DateTime,
            }).ToList();

            _additionalPageData = addData;
        }

        /// <summary>
        /// Converts Job Export details to the Excel/CSV Export DTO's.
        /// </summary>
        /// <param name="jobs"></param>
        /// <returns></returns>
        private IEnumerable<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO> TransposeExport(List<vw_EHAJobExport> jobs)
        {
            List<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO> returnList = new List<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO>();

            foreach (vw_EHAJobExport j in jobs)
            {
                additionaData addData = _additionalPageData.Where(x => x.JobID == j.ID).FirstOrDefault();
                var returnElem = new EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO();
                MemberIDList.Add(j.ID);

                if (!string.IsNullOrWhiteSpace(j.TimezoneInfoID))
                {
                    TimeZoneInfo jobClientTimezone = TimeZoneInfo.FindSystemTimeZoneById(j.TimezoneInfoID);
                    if (jobClientTimezone != null)
                    {
                        if (j.JRCVD_DateTime.HasValue)
                            j.JRCVD_DateTime = TimeZoneInfo.ConvertTime(j.JRCVD_DateTime.Value, jobClientTimezone);
                        if (j.KPIStart_DateTime.HasValue)
                            j.KPIStart_DateTime = TimeZoneInfo.ConvertTime(j.KPIStart_DateTime.Value, jobClientTimezone);
                        if (j.DP_DateTime.HasValue)
                            j.DP_DateTime = TimeZoneInfo.ConvertTime(j.DP_DateTime.Value, jobClientTimezone);
                        if (j.ER_DateTime.HasValue)
                            j.ER_DateTime = TimeZoneInfo.ConvertTime(j.ER_DateTime.Value, jobClientTimezone);
                        if (j.AR_DateTime.HasValue)
                            j.AR_DateTime = TimeZoneInfo.ConvertTime(j.AR_DateTime.Value, jobClientTimezone);
                        if (j.JC_DateTime.HasValue)
                            j.JC_DateTime = TimeZoneInfo.ConvertTime(j.JC_DateTime.Value, jobClientTimezone);
                        if (addData.IN_DateTime.HasValue)
                            addData.IN_DateTime = TimeZoneInfo.ConvertTime(addData.IN_DateTime.Value, jobClientTimezone);
                    }
                }


                //get item prices
                System.Tuple<string, string, string> calc = _IncidentProducts.GetPriceBreakdown(j);

                returnElem.Address = j.Address;
                returnElem.CallerName = j.CallerName;
                returnElem.ClientCompany = j.ClientCompanyName;
                returnElem.CompletedDate = j.JC_DateTime == null ? string.Empty : j.JC_DateTime.Value.ToString("yyyy-MM-dd");
                returnElem.CompletedTime = j.JC_DateTime == null ? string.Empty : j.JC_DateTime.Value.ToString("HH:mm");
                returnElem.CompletionCode = j.JC_Code;
                returnElem.CreateDate = j.JRCVD_DateTime == null ? string.Empty : j.JRCVD_DateTime.Value.ToString("yyyy-MM-dd");
                returnElem.CreateTime = j.JRCVD_DateTime == null ? string.Empty : j.JRCVD_DateTime.Value.ToString("HH:mm");
                returnElem.JobAmount = j.JobAmount == null ? decimal.Zero.ToString() : j.JobAmount.Value.ToString();
                returnElem.JobNo = j.Job_No;
                returnElem.JobType = j.JobType;
                returnElem.PartsAmount = calc.Item3;
                returnElem.Postcode = j.PostCode;
                returnElem.Status = j.StatusName;
                returnElem.Suburb = j.SuburbName;
                returnElem.Technician = (j.TechnicianFirstName + " " + j.TechnicianLastName).Trim();
                returnElem.VendorName = j.VendorName;

                returnElem.ResponseTime = "";
                bool appLikeClient = ((j.ClientCompanyID == 314 || j.ClientCompanyID == 1827) || (j.ClientCompanyID == 314 || j.ClientCompanyID == 1827));

                if (appLikeClient)
                {
                    Dictionary<JobStatus, DateTime> statusList = EasyLinkBusiness.JobBusiness.EmergencyJob.GetJobStatusEventList(j.ID);
                    DateTime jobAcceptDateTime = new DateTime();
                    if (statusList.TryGetValue(JobStatus.Accepted, out jobAcceptDateTime))
                    {
                        if (j.KPIStart_DateTime.HasValue && j.AR_DateTime.HasValue)
                        {
                            TimeSpan jobSpan = jobAcceptDateTime.Subtract(j.KPIStart_DateTime.Value);
                            returnElem.ResponseTime = jobSpan.TotalMinutes.ToString("#0.0");
                        }
                    }
                }

                returnElem.JobCost = addData.JobCost.HasValue ? addData.JobCost.Value.ToString() : "";
                returnElem.VendorID = j.VendorID.HasValue ? j.VendorID.Value.ToString() : "";
                returnElem.Certificate = addData.Certificate.HasValue ? (addData.Certificate.Value == true ? "Yes" : "No") : "No";
                returnElem.InvoicedDate = addData.IN_DateTime == null ? string.Empty : addData.IN_DateTime.Value.ToString("yyyy-MM-dd");
                returnElem.InvoicedTime = addData.IN_DateTime == null ? string.Empty : addData.IN_DateTime.Value.ToString("HH:mm");

                returnList.Add(returnElem);
            }

            return returnList;
        }

        #region CSV Export Methods

        /// <summary>
        /// Returns Job data in CSV format
        /// </summary>
        /// <returns></returns>
        private string GetCSV(List<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO> data)
        {
            StringBuilder output = new StringBuilder();

            if (_Params.GenerateHeader)
                output.AppendLine(GenerateCSVHeader());

            foreach (var item in data)
            {
                output.AppendFormat("{0}", item.ToCSV());
                output.AppendLine();
            }

            return output.ToString();
        }

        private string GenerateCSVHeader()
        {
            StringBuilder csvHeader = new StringBuilder();
            EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO obj = new EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO();
            PropertyInfo[] objPropertyTypes = obj.GetType().GetProperties();

            foreach (PropertyInfo entityPropType in objPropertyTypes)
            {
                csvHeader.Append(PropertyHelper<EasyLinkBusiness.DTO.CRM.JALREBEXMemberJobReconcilliationExportDTO>.GetPropertyAttributeValue<object, ColumnAttribute, string>(entityPropType, (ColumnAttribute a) => a.Name).Replace(" ", "_"));
                csvHeader.Append(",");
            }

            //strip last comma
            csvHeader.Length = csvHeader.Length - 1;

            return csvHeader.ToString();
        }

        #endregion

        #region Lookup

        private List<Models.PublicHoliday> LoadPublicHolidays()
        {
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC ctx = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.PublicHolidayRepository repo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.PublicHolidayRepository(ctx);
                return repo.GetQueryByDateRange(_Params.StartDateFilter, _Params.EndDateFilter).AsNoTracking().ToList();
            }
        }

        private List<ClientCompanyInternalCompany> LoadClientHours()
        {
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC ctx = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.ClientCompanyRepository repo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.ClientCompanyRepository(ctx);

                return repo.GetClientHoursByCompanyID(29);
            }
        }

        private SortedList<int, EasyLinkKVP<int, string>> LoadProductManagerLookup(int? clientCompanyFilter)
        {
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC ctx = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
            {
                EasyLinkBusiness.DataAccess.Repository.CRM.ProductManagerRepository repo = new EasyLinkBusiness.DataAccess.Repository.CRM.ProductManagerRepository(ctx);
                return repo.GetLookupByClientID(clientCompanyFilter);
            }
        }

        /// <summary>
        /// Calculate the callout type for a job.  AH/BH/PH
        /// </summary>
        /// <param name="created"></param>
        /// <param name="clientCompanyID"></param>
        /// <param name="stateID"></param>
        /// <returns></returns>
        private string LookupCalloutType(DateTime? created, int? clientCompanyID, int? stateID)
        {
            if (created == null || clientCompanyID == null || stateID == null)
                return string.Empty;

            //public holiday - direct compare on date
            DateTime crtdDate = new DateTime(created.Value.Year, created.Value.Month, created.Value.Day);

            Models.PublicHoliday holiday = _PublicHols.Where(p => p.StateID.HasValue && p.StateID.Value == stateID.Value && DateTime.Compare(p.HolidayDate, crtdDate) == 0).FirstOrDefault();
            if (holiday != null)
                return "PH";

            holiday = _PublicHols.Where(p => !p.StateID.HasValue && DateTime.Compare(p.HolidayDate, crtdDate) == 0).FirstOrDefault();
            if (holiday != null)
                return "PH";

            //current client hours by lookup based on client id
            ClientCompanyInternalCompany company = _ClientHours.Where(c => c.ClientCompanyID == clientCompanyID.Value).FirstOrDefault();
            if (company != null)
            {
                TimeSpan s = new TimeSpan(created.Value.Hour, created.Value.Minute, created.Value.Second);
                if (s.Ticks > company.InHoursStartTime.Value && s.Ticks < company.InHoursFinishTime.Value)
                    return "BH";
                else
                    return "AH";
            }


            return string.Empty;
        }

        private string LookupProductManager(int productID)
        {
            string rtn = string.Empty;

            if (_ProductManagerLookup != null)
            {
                EasyLinkKVP<int, string> productManager = null;
                if (_ProductManagerLookup.TryGetValue(productID, out productManager))
                    rtn = productManager.Value;
            }

            return rtn;
        }

        private string CalculateResponseTime(vw_MemberJobExport job)
        {
            if (job.KPIStart_DateTime.HasValue && job.AR_DateTime.HasValue)
            {
                TimeSpan difference = ((DateTime)job.AR_DateTime).Subtract((DateTime)job.KPIStart_DateTime);
                return ((int)Math.Round(difference.TotalMinutes)).ToString();
            }

            return string.Empty;
        }

        private int GetActiveCallouts(vw_MemberJobExport job)
        {
            if (job.MembershipRenewalDate != null && job.ClientCompanyID != null)
            {
                //pull client info
                int monthPeriod = 0;

                if (!_ClientSubscriptionPeriod.TryGetValue(job.ClientCompanyID.Value, out monthPeriod))
                {
                    monthPeriod = EHAProductConfigurationAS.GetSubscriptionLengthMonths(job.ClientCompanyID.Value);
                    _ClientSubscriptionPeriod.Add(job.ClientCompanyID.Value, monthPeriod);
                }

                var minSubRenewalDate = ((DateTime)job.MembershipRenewalDate).AddMonths(0 - monthPeriod);

                using (EasyLinkBusiness.DataAccess.UnitOfWorkMC ctx = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
                {
                    EasyLinkBusiness.DataAccess.Repository.CRM.vw_MemberJobExportRepository repo = new EasyLinkBusiness.DataAccess.Repository.CRM.vw_MemberJobExportRepository(ctx);
                    var q1 = (from mj in repo.GetQuery()
                              where mj.SubscriptionProductID == job.SubscriptionProductID &&
                                  mj.KPIStart_DateTime.HasValue && mj.KPIStart_DateTime.Value > minSubRenewalDate &&
                                  mj.KPIStart_DateTime.Value < job.MembershipRenewalDate.Value &&
                                  mj.JC_Code != EasyLinkGlobals.Constants.INCIDENT_CODE_CANCELLED &&
                                  mj.JC_Code != EasyLinkGlobals.Constants.INCIDENT_CODE_DROP_OUT
                              select mj);

                    return q1.Count();
                }
            }
            else
                return 0;
        }
        #endregion

        #endregion

        private class IncidentProductHelper
        {
            SortedList<int, List<EHAJobIncidentProduct>> _PageIncidentProducts;
            SortedList<int, List<int>> _TriageFeeProducts;
            SortedList<int, List<int>> _ServiceFeeProducts;
            int? _ClientFilterID;

            public IncidentProductHelper(int? clientFilterID)
            {
                _ClientFilterID = clientFilterID;

                if (clientFilterID.HasValue)
                {
                    List<int> clientIDs = new List<int>();
                    clientIDs.Add(clientFilterID.Value);

                    LoadFeeProducts(clientIDs);
                }
            }

            public SortedList<int, List<EHAJobIncidentProduct>> LoadIncidentProducts(List<vw_EHAJobExport> jobs)
            {
                if (!_ClientFilterID.HasValue)
                {
                    List<int> clientIDs = jobs.Where(j => j.ClientCompanyID.HasValue).Select(j => j.ClientCompanyID.Value).Distinct().ToList();               
                    LoadFeeProducts(clientIDs);
                }

                //load incident products
                List<int> pageJobIDs = jobs.Select(j => j.ID).Distinct().ToList();
                using (EasyLinkBusiness.DataAccess.UnitOfWorkMC ctx = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
                {
                    EasyLinkBusiness.DataAccess.Repository.Job.IncidentProductRepository repo = new EasyLinkBusiness.DataAccess.Repository.Job.IncidentProductRepository(ctx);
                    this._PageIncidentProducts = new SortedList<int, List<EHAJobIncidentProduct>>(repo.GetQueryByJobIDList(pageJobIDs).AsNoTracking().GroupBy(j => j.JobID).ToDictionary(jg => jg.Key, jg => jg.ToList()));
                    return this._PageIncidentProducts;
                }
            }

            public System.Tuple<string, string, string> GetPriceBreakdown(vw_EHAJobExport job)
            {
                List<EHAJobIncidentProduct> jobIncidentProducts = GetJobIncidentProducts(job.ID);
                List<EHAJobIncidentProduct> calloutIncidentProducts = GetJobCalloutIncidentProducts(job.ClientCompanyID, jobIncidentProducts);
                List<EHAJobIncidentProduct> triageIncidentProducts = GetTriageIncidentProducts(job.ClientCompanyID, jobIncidentProducts);
                List<EHAJobIncidentProduct> serviceIncidentProducts = GetServiceIncidentProducts(job.ClientCompanyID, jobIncidentProducts);

                decimal calloutAmount = GetCalloutFeeAmount(calloutIncidentProducts, serviceIncidentProducts);
                decimal triageAmount = GetTriageFeeAmount(triageIncidentProducts);
                decimal partsAmount = GetPartsFeeAmount(jobIncidentProducts, triageIncidentProducts, serviceIncidentProducts);

                return new System.Tuple<string, string, string>(calloutAmount.ToString(), triageAmount.ToString(), partsAmount.ToString());
            }

            private void LoadFeeProducts(List<int> clientIDs)
            {
                _ServiceFeeProducts = new SortedList<int, List<int>>();                
                var serviceFeeNames = EHAProductConfigurationAS.GetServiceFeeNames();

                using (EasyLinkBusiness.DataAccess.UnitOfWorkMC ctx = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
                {
                    EasyLinkBusiness.DataAccess.Repository.Admin.ClientProductRepository repo = new EasyLinkBusiness.DataAccess.Repository.Admin.ClientProductRepository(ctx);
                    foreach (int clientID in clientIDs)
                    {
                        List<string> clientServiceFeeNames = null;
                        if (serviceFeeNames.TryGetValue(clientID, out clientServiceFeeNames))
                            _ServiceFeeProducts.Add(clientID, repo.GetQueryByClientCodeList(clientID, clientServiceFeeNames).AsNoTracking().Select(p => p.ID).ToList());
                    }

                    //Load triage fee products
                    EasyLinkBusiness.DataAccess.Repository.EhaProduct.TriageFeeProductConfigRepository triageRepo = new EasyLinkBusiness.DataAccess.Repository.EhaProduct.TriageFeeProductConfigRepository(ctx);
                    this._TriageFeeProducts = new SortedList<int, List<int>>(triageRepo.GetQueryByClientIDs(clientIDs).AsNoTracking().Select(t => new { t.ClientCompanyID, t.ClientProductID }).GroupBy(t => t.ClientCompanyID).ToDictionary(g => g.Key, g => g.Select(gg => gg.ClientProductID).ToList()));
                }
            }

            private List<EHAJobIncidentProduct> GetJobIncidentProducts(int jobID)
            {
                List<EHAJobIncidentProduct> returnList = null;

                if (_PageIncidentProducts.TryGetValue(jobID, out returnList))
                    return returnList;
                else
                {
                    return new List<EHAJobIncidentProduct>();
                }
            }

            private List<EHAJobIncidentProduct> GetJobCalloutIncidentProducts(int? jobClientCompanyID, List<EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<EHAJobIncidentProduct>();

                //lookup callout products
                var calloutIncidentProducts = jobIncidentProducts.ToLookup(ip => ip.IsCalloutProduct);

                return calloutIncidentProducts[true].ToList();
                    }

            private List<EHAJobIncidentProduct> GetTriageIncidentProducts(int? jobClientCompanyID, List<EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<EHAJobIncidentProduct>();

                List<int> triageFeeList = null;
                if (_TriageFeeProducts.TryGetValue(jobClientCompanyID.Value, out triageFeeList))
                {
                    return jobIncidentProducts.Where(ip => ip.ClientProductID.HasValue && triageFeeList.Contains(ip.ClientProductID.Value)).ToList();
                }
                else
            {
                    return new List<EHAJobIncidentProduct>();
                }
            }

            private List<EHAJobIncidentProduct> GetServiceIncidentProducts(int? jobClientCompanyID, List<EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<EHAJobIncidentProduct>();

                List<int> serviceFeeList = null;
                if (_ServiceFeeProducts.TryGetValue(jobClientCompanyID.Value, out serviceFeeList))
                {
                    return jobIncidentProducts.Where(ip => ip.ClientProductID.HasValue && serviceFeeList.Contains(ip.ClientProductID.Value)).ToList();
                }
                else
                {
                    return new List<EHAJobIncidentProduct>();
                }
            }

            private decimal GetCalloutFeeAmount(List<EHAJobIncidentProduct> calloutIncidentProducts, List<EHAJobIncidentProduct> serviceIncidentProducts)
            {
                decimal calloutAmount = decimal.Zero;

                foreach (var p in calloutIncidentProducts)
                {
                    calloutAmount += new decimal(p.Quantity) * p.Price;
                }

                foreach (var p in serviceIncidentProducts)
                {
                    calloutAmount += new decimal(p.Quantity) * p.Price;
                }

                return calloutAmount;
            }

            private decimal GetTriageFeeAmount(List<EHAJobIncidentProduct> triageIncidentProducts)
            {
                decimal triageAmount = decimal.Zero;

                foreach (var p in triageIncidentProducts)
                {
                    triageAmount += new decimal(p.Quantity) * p.Price;
                }

                return triageAmount;
            }

            private decimal GetPartsFeeAmount(List<EHAJobIncidentProduct> jobIncidentProducts, List<EHAJobIncidentProduct> triageIncidentProducts, List<EHAJobIncidentProduct> serviceIncidentProducts)
            {
                decimal partsAmount = decimal.Zero;
                List<int> allIDs = jobIncidentProducts.Where(ip => ip.ClientProductID.HasValue).Select(ip => ip.ID).ToList();
                List<int> excludeIDs = triageIncidentProducts.Select(ip => ip.ID).ToList();
                excludeIDs.AddRange(serviceIncidentProducts.Select(ip => ip.ID));

                //Excludes items in the triage fee list or in the service fee list, and items without a client product (eg. the JALVIREN Other Items which have hard coded names).

                foreach (var p in jobIncidentProducts.Where(ip => allIDs.Except(excludeIDs).Contains(ip.ID)))
                {
                    partsAmount += new decimal(p.Quantity) * p.Price;
                }

                return partsAmount;
            }
        }
    }
}
