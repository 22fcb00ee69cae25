using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using System.Reflection;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess;
using domain = EasyLinkBusiness.Models;
using crm = EasyLinkBusiness.CRMData;
using System.Data.Entity; 
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataAccess.Repository.EhaProduct;

namespace EasyLinkBusiness.DataTransformServices.Job
{
    public class DRATERIOJobReconcilliationDTS : IDataTransFormService, IDataTransformMemberBased
    {
        public class JobReconcilliationParameters : IDataTransformParameters
        {
            [XmlIgnore]
            private string _Filename;
            [XmlIgnore]
            private bool _GenerateHeader;
            [XmlIgnore]
            private string _SuperType;
            [XmlIgnore]
            private bool _UserRequested;
            [XmlIgnore]
            private int? _ClientCompanyFilter;
            [XmlIgnore]
            private DateTime? _StartDateFilter;
            [XmlIgnore]
            private DateTime? _EndDateFilter;
            [XmlIgnore]
            private int _UserID;

            public JobReconcilliationParameters() { }

            public string Filename
            {
                get { return _Filename; }
                set { _Filename = value; }
            }

            public bool GenerateHeader
            {
                get { return _GenerateHeader; }
                set { _GenerateHeader = value; }
            }

            public string SuperType
            {
                get { return _SuperType; }
                set { _SuperType = value; }
            }

            [ScheduledExtractParam("Client Company", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetClientCompaniesForFilter")]
            public int? ClientCompanyFilter
            {
                get { return _ClientCompanyFilter; }
                set { _ClientCompanyFilter = value; }
            }

            [ScheduledExtractParam("Select Date Range", ScheduledExtractParamAttribute.ControlTypes.DateRangePicker)]
            public DateTime? StartDateFilter
            {
                get { return _StartDateFilter; }
                set { _StartDateFilter = value; }
            }

            public DateTime? EndDateFilter
            {
                get { return _EndDateFilter; }
                set { _EndDateFilter = value; }
            }

            public int UserID
            {
                get { return _UserID; }
                set { _UserID = value; }
            }

            public bool UserRequested { get; set; }

            public IDataTransformParameters CreateParametersFromReportSettings(ReportGeneration.ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
            {
                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty).Replace(".XLSX", string.Empty).Replace(".XLS", string.Empty);

                if (reportSettings.RunDateInFilename)
                    reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}", extractGenerationTimestamp.ToString("dd_MMM_yyyy"));

                if (reportSettings.ExtractAsCSV)
                    reportSettings.FileName += ".CSV";
                else
                    reportSettings.FileName += ".XLSX";

                Filename = reportSettings.FileName;

                //Now get Dates

                var dateRange = reportSettings.GetQueryDateRange(extractGenerationTimestamp);
                this.StartDateFilter = dateRange.StartDate;
                this.EndDateFilter = dateRange.EndDate;

                if (this.EndDateFilter.HasValue)
                    this.EndDateFilter = this.EndDateFilter.Value.AddDays(-1);

                return this;
            }

            public string Serialize()
            {
                XmlSerializer ser = new XmlSerializer(this.GetType());

                using (StringWriter sw = new StringWriter())
                {
                    ser.Serialize(sw, this);

                    return sw.ToString();
                }
            }
        }

        private class IncidentProductHelper
        {
            private SortedList<int, List<domain.EHAJobIncidentProduct>> _PageIncidentProducts;
            private SortedList<int, List<int>> _TriageFeeProducts;
            private SortedList<int, List<int>> _ServiceFeeProducts;
            private int? _ClientFilterID;

            public IncidentProductHelper(int? clientFilterID)
            {
                _ClientFilterID = clientFilterID;

                if (clientFilterID.HasValue)
                {
                    var clientIDs = new List<int>();

                    clientIDs.Add(clientFilterID.Value);

                    LoadFeeProducts(clientIDs);
                }
            }

            public SortedList<int, List<domain.EHAJobIncidentProduct>> LoadIncidentProducts(List<crm.vw_MemberJobExport> jobs)
            {
                if (!_ClientFilterID.HasValue)
                {
                    //Load Factory Warranty Products
                    var clientIDs = jobs.Where(j => j.ClientCompanyID.HasValue).Select(j => j.ClientCompanyID.Value).Distinct().ToList();

                    LoadFeeProducts(clientIDs);
                }

                var jobIDs = jobs.Select(j => j.ID).Distinct().ToList();

                using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var ipRepo = new IncidentProductRepository(uow);

                    _PageIncidentProducts = new SortedList<int, List<domain.EHAJobIncidentProduct>>(
                                                ipRepo
                                                .GetQueryByJobIDList(jobIDs)
                                                .AsNoTracking()
                                                .GroupBy(j => j.JobID)
                                                .ToDictionary(jg => jg.Key, jg => jg.ToList()));

                    return _PageIncidentProducts;
                }
            }

            public Tuple<string, string, string> GetPriceBreakdown(crm.vw_MemberJobExport job)
            {
                var jobIncidentProducts = GetJobIncidentProducts(job.ID);
                var calloutIncidentProducts = GetJobCalloutIncidentProducts(job.ClientCompanyID, jobIncidentProducts);
                var triageIncidentProducts = GetTriageIncidentProducts(job.ClientCompanyID, jobIncidentProducts);
                var serviceIncidentProducts = GetServiceIncidentProducts(job.ClientCompanyID, jobIncidentProducts);

                var calloutAmount = GetCalloutFeeAmount(calloutIncidentProducts, serviceIncidentProducts);
                var triageAmount = GetTriageFeeAmount(triageIncidentProducts);
                var partsAmount = GetPartsFeeAmount(jobIncidentProducts, triageIncidentProducts, serviceIncidentProducts);

                return new Tuple<string, string, string>(calloutAmount.ToString(), triageAmount.ToString(), partsAmount.ToString());
            }

            private void LoadFeeProducts(List<int> clientIDs)
            {
                //Process the input into a list of Client Product IDs for the Service Fee check
                _ServiceFeeProducts = new SortedList<int, List<int>>();

                var clientFeeLookup = EHAProductConfigurationAS.GetServiceFeeNames();

                using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var productRepo = new ClientProductRepository(uow);

                    foreach (var clientID in clientIDs)
                    {
                        List<string> feeList = null;
                                 
                        if (clientFeeLookup.TryGetValue(clientID, out feeList))
                            _ServiceFeeProducts.Add(clientID, productRepo.GetQueryByClientCodeList(clientID, feeList)
                                                                  .AsNoTracking()
                                                                  .Select(p => p.ID)
                                                                  .ToList());
                    }

                    //Process the input into a list of Client Product IDs for the Triage Fee check
                    var triageRepo = new TriageFeeProductConfigRepository(uow);

                    _TriageFeeProducts = new SortedList<int, List<int>>(triageRepo.GetQueryByClientIDs(clientIDs)
                                                                                    .AsNoTracking()
                                                                                    .Select(t => new { ClientCompanyID = t.ClientCompanyID, ClientProductID = t.ClientProductID })
                                                                                    .GroupBy(t => t.ClientCompanyID)
                                                                                    .ToDictionary(g => g.Key, g => g.Select(gg => gg.ClientProductID).ToList()));
                }
            }

            private List<domain.EHAJobIncidentProduct> GetJobIncidentProducts(int jobID)
            {
                List<domain.EHAJobIncidentProduct> result = null;

                if (_PageIncidentProducts.TryGetValue(jobID, out result))
                    return result;
                
                return new List<domain.EHAJobIncidentProduct>();
            }

            private List<domain.EHAJobIncidentProduct> GetJobCalloutIncidentProducts(int? jobClientCompanyID, List<domain.EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<domain.EHAJobIncidentProduct>();

                var calloutIPs = jobIncidentProducts.ToLookup(ip => ip.IsCalloutProduct);

                return calloutIPs[true].ToList();
            }

            private List<domain.EHAJobIncidentProduct> GetTriageIncidentProducts(int? jobClientCompanyID, List<domain.EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<domain.EHAJobIncidentProduct>();

                List<int> IDs = null;

                if (_TriageFeeProducts.TryGetValue(jobClientCompanyID.Value, out IDs))
                    return jobIncidentProducts.Where(ip => ip.ClientProductID.HasValue && IDs.Contains(ip.ClientProductID.Value)).ToList();

                return new List<domain.EHAJobIncidentProduct>();
            }

            private List<domain.EHAJobIncidentProduct> GetServiceIncidentProducts(int? jobClientCompanyID, List<domain.EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<domain.EHAJobIncidentProduct>();

                List<int> IDs = null;

                if (_ServiceFeeProducts.TryGetValue(jobClientCompanyID.Value, out IDs))
                    return jobIncidentProducts.Where(ip => ip.ClientProductID.HasValue && IDs.Contains(ip.ClientProductID.Value)).ToList();

                return new List<domain.EHAJobIncidentProduct>();
            }

            private decimal GetCalloutFeeAmount(List<domain.EHAJobIncidentProduct> calloutIncidentProducts, List<domain.EHAJobIncidentProduct> serviceIncidentProducts)
            {
                decimal result = 0;

                foreach (var ip in calloutIncidentProducts)
                    result = result + decimal.Multiply(ip.Quantity, ip.Price);

                foreach (var ip in serviceIncidentProducts)
                    result = result + decimal.Multiply(ip.Quantity, ip.Price);

                return result;
            }

            private decimal GetTriageFeeAmount(List<domain.EHAJobIncidentProduct> triageIncidentProducts)
            {
                decimal result = 0;

                foreach (var ip in triageIncidentProducts)
                    result = result + decimal.Multiply(ip.Quantity, ip.Price);

                return result;
            }

            private decimal GetPartsFeeAmount(List<domain.EHAJobIncidentProduct> jobIncidentProducts, List<domain.EHAJobIncidentProduct> triageIncidentProducts, List<domain.EHAJobIncidentProduct> serviceIncidentProducts)
            {
                decimal result = 0;

                var ipIDs = jobIncidentProducts.Where(ip => ip.ClientProductID.HasValue).Select(ip => ip.ID).ToList();

                var tipIDs = triageIncidentProducts.Select(ip => ip.ID).ToList();

                var sipIDs = serviceIncidentProducts.Select(ip => ip.ID).ToList();

                var otherProductIDs = ipIDs.Except(tipIDs).Except(sipIDs).ToList();

                var otherIPs = jobIncidentProducts.Where(ip => otherProductIDs.Contains(ip.ID)).ToList();

                foreach (var ip in otherIPs)
                    result = result + decimal.Multiply(ip.Quantity, ip.Price);

                return result;
            }
        }

        private JobReconcilliationParameters _Params;
        private List<int> _MemberIDList;
        private List<domain.PublicHoliday> _PublicHols;
        private List<domain.ClientCompanyInternalCompany> _ClientHours;
        private SortedList<int, EasyLinkKVP<int, string>> _ProductManagerLookup;
        private IncidentProductHelper _IncidentProducts;
        private SortedList<int, int> _ClientSubscriptionPeriod;

        public JobReconcilliationParameters Params { get { return _Params; } }

        public List<int> MemberIDList { get { return _MemberIDList; } }

        public bool CanBeScheduled { get { return true; } }

        public DRATERIOJobReconcilliationDTS()
        {
            _Params = new JobReconcilliationParameters();
            _Params.SuperType = _Params.GetType().AssemblyQualifiedName;
            _Params.UserRequested = true;

            _MemberIDList = new List<int>();

            _ClientSubscriptionPeriod = new SortedList<int, int>();
        }

        #region Interface Implementations
        public IDataTransformParameters CreateParameterObject()
        {
            var result = new JobReconcilliationParameters();
            result.SuperType = result.GetType().AssemblyQualifiedName;
            result.UserRequested = true;

            return result;
        }

        public Type GetParameterType()
        {
            return typeof(JobReconcilliationParameters);
        }

        public string GenerateTransformAsCSV(IDataTransformParameters @params)
        {
            _Params = CastParams(@params);

            if (String.IsNullOrWhiteSpace(_Params.Filename))
                _Params.Filename = GetDefaultCSVFilename();

            Initialise();

            return GetCSV(GetExportDTO());
        }

        public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            _Params = CastParams(@params);

            if (String.IsNullOrWhiteSpace(_Params.Filename))
                _Params.Filename = GetDefaultExcelFilename();

            Initialise();

            return ExcelFunctions.GetExcel(title: "Incident Reconcilliation Export",
                                           workSheetName: "Incidents",
                                           data: GetExportDTO());
        }

        public List<EasyLinkKVP<string, string>> GetClientCompaniesForFilter(params object[] args)
        {
            int memberState = 0;

            if (args != null && args.Length > 0)
                int.TryParse(Convert.ToString(args[0]), out memberState);

            return EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetJALVIRENClientListForDDL(memberState, true);
        }

        #endregion

        #region SubRoutines

        private JobReconcilliationParameters CastParams(IDataTransformParameters @params)
        {
            var typeString = (@params == null) ? "Nothing" : @params.GetType().Name;

            if (@params is JobReconcilliationParameters)
                return (JobReconcilliationParameters)@params;
            else
                throw new InvalidCastException("The parameters passed in are not of the correct type(" + typeString + ")");
        }

        private string GetDefaultExcelFilename()
        {
            return String.Format("Incident_RCTI_Reconcilliation_{0}.xlsx", DateTime.Now.ToString("dd_MMM_yyyy"));
        }

        private string GetDefaultCSVFilename()
        {
            return String.Format("Incident_RCTI_Reconcilliation_{0}.csv", DateTime.Now.ToString("dd_MMM_yyyy"));
        }

        private void Initialise()
        {
            _PublicHols = LoadPublicHolidays();
            _ClientHours = LoadClientHours();
            _ProductManagerLookup = LoadProductManagerLookup(_Params.ClientCompanyFilter);
            _IncidentProducts = new IncidentProductHelper(_Params.ClientCompanyFilter);
        }

        private List<DTO.CRM.MemberJobReconcilliationExportDTO> GetExportDTO()
        {
            var dto = new List<DTO.CRM.MemberJobReconcilliationExportDTO>();

            _MemberIDList = new List<int>();

            using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                var repo = new vw_MemberJobExportRepository(uow);

                var qry = repo.GetQueryForExport(_Params.ClientCompanyFilter,
                                                    _Params.StartDateFilter, _Params.EndDateFilter)
                                .OrderBy(j => j.ID);

                List<crm.vw_MemberJobExport> memberJobs = null;
                var cnt = 1;

                do
                {
                    var skipCount = (cnt - 1) * 1000;

                    memberJobs = qry.Skip(skipCount)
                                    .Take(1000)
                                    .ToList();

                    _IncidentProducts.LoadIncidentProducts(memberJobs);

                    dto.AddRange(TransposeExport(memberJobs));

                    cnt = cnt + 1;

                } while (!(memberJobs == null || memberJobs.Count == 0));
            }

            _MemberIDList = MemberIDList.Distinct().ToList();

            return dto;
        }

        private IEnumerable<EasyLinkBusiness.DTO.CRM.MemberJobReconcilliationExportDTO> TransposeExport(List<crm.vw_MemberJobExport> jobs)
        {
            List<EasyLinkBusiness.DTO.CRM.MemberJobReconcilliationExportDTO> MemberJobs = new List<EasyLinkBusiness.DTO.CRM.MemberJobReconcilliationExportDTO>();

            foreach (var job in jobs)
            {
                var mJob = new EasyLinkBusiness.DTO.CRM.MemberJobReconcilliationExportDTO();
                MemberIDList.Add(job.SubscriptionID);
                //Convert Datetime to State Timezone
                if (!String.IsNullOrWhiteSpace(job.TimezoneInfoID))
                {
                    var tzi = TimeZoneInfo.FindSystemTimeZoneById(job.TimezoneInfoID);

                    if (tzi != null)
                    {
                        if (job.JRCVD_DateTime.HasValue)
                            job.JRCVD_DateTime = TimeZoneInfo.ConvertTime(job.JRCVD_DateTime.Value, tzi);

                        if (job.KPIStart_DateTime.HasValue)
                            job.KPIStart_DateTime = TimeZoneInfo.ConvertTime(job.KPIStart_DateTime.Value, tzi);

                        if (job.DP_DateTime.HasValue)
                            job.DP_DateTime = TimeZoneInfo.ConvertTime(job.DP_DateTime.Value, tzi);

                        if (job.ER_DateTime.HasValue)
                            job.ER_DateTime = TimeZoneInfo.ConvertTime(job.ER_DateTime.Value, tzi);

                        if (job.AR_DateTime.HasValue)
                            job.AR_DateTime = TimeZoneInfo.ConvertTime(job.AR_DateTime.Value, tzi);

                        if (job.JC_DateTime.HasValue)
                            job.JC_DateTime = TimeZoneInfo.ConvertTime(job.JC_DateTime.Value, tzi);
                    }
                }

                var priceBreakdown = _IncidentProducts.GetPriceBreakdown(job);

                mJob.Address = job.Address;
                mJob.ArrivalTime = (job.AR_DateTime.HasValue ? job.AR_DateTime.Value.ToString("HHmm") : String.Empty);
                mJob.CallerEmail = job.CallerEmail;
                mJob.CallerName = job.CallerName;
                mJob.CallerPhone = String.IsNullOrWhiteSpace(job.CallerPhone) ? job.CallerMobile : job.CallerPhone;
                mJob.CalloutAmount = priceBreakdown.Item1;
                mJob.CalloutType = LookupCalloutType(job.JRCVD_DateTime, job.ClientCompanyID, job.StateID);
                mJob.ClientCompany = job.ClientCompanyName;
                mJob.ClientMemberNo = job.ClientMemberNumber;
                mJob.CompletedDate = (job.JC_DateTime.HasValue ? job.JC_DateTime.Value.ToString("yyyy-MM-dd") : String.Empty);
                mJob.CompletedTime = (job.JC_DateTime.HasValue ? job.JC_DateTime.Value.ToString("HHmm") : String.Empty);
                mJob.CompletionCode = job.JC_Code;
                mJob.CreateDate = (job.JRCVD_DateTime.HasValue ? job.JRCVD_DateTime.Value.ToString("yyyy-MM-dd") : String.Empty);
                mJob.CreateTime = (job.JRCVD_DateTime.HasValue ? job.JRCVD_DateTime.Value.ToString("HHmm") : String.Empty);
                mJob.DispatchTime = (job.DP_DateTime.HasValue ? job.DP_DateTime.Value.ToString("HHmm") : String.Empty);
                mJob.EnrouteTime = (job.ER_DateTime.HasValue ? job.ER_DateTime.Value.ToString("HHmm") : String.Empty);
                mJob.JobAmount = (job.JobAmount.HasValue ? job.JobAmount.Value.ToString() : (0m).ToString());
                mJob.JobNo = job.Job_No;
                mJob.JobSource = job.JobSourceName;
                mJob.JobType = job.JobType;
                mJob.MemberID = job.SubscriptionID.ToString();
                mJob.MemberProductID = job.SubscriptionProductID.ToString();
                mJob.PartsAmount = priceBreakdown.Item3;
                mJob.Postcode = job.PostCode;
                mJob.ProductName = job.ProductName;
                mJob.ProjectID = job.EasyBuildID;
                mJob.Quote = (job.FurtherWorksRequired ? "Yes" : "No");
                mJob.ResponseTime = CalculateResponseTime(job);
                mJob.Status = job.StatusName;
                mJob.Suburb = job.SuburbName;
                mJob.Technician = (job.TechnicianFirstName + " " + job.TechnicianLastName).Trim();
                mJob.TriageAmount = priceBreakdown.Item2;
                mJob.VendorName = job.VendorName;
                mJob.WorkType = job.WorkType;
                mJob.ActiveSubsCallouts = GetActiveCallouts( job).ToString();
                mJob.ProductManager = LookupProductManager( job.ClientSubscriptionProductID);
                MemberJobs.Add(mJob);
            }
            return MemberJobs;
        }

        private string GetCSV(List<DTO.CRM.MemberJobReconcilliationExportDTO> data)
        {
            var result = new StringBuilder();

            if (_Params.GenerateHeader)
                result.AppendLine(GenerateCSVHeader());

            foreach (var row in data)
            {
                result.AppendFormat("{0}", row.ToCSV());
                result.AppendLine();
            }

            return result.ToString();
        }

        private string GenerateCSVHeader()
        {
            var sb = new StringBuilder();

            var dummy = new DTO.CRM.MemberJobReconcilliationExportDTO();

            PropertyInfo[] properties = dummy.GetType().GetProperties();

            foreach (PropertyInfo propInfo in properties)
            {
                sb.Append(PropertyHelper<DTO.CRM.MemberJobReconcilliationExportDTO>.GetPropertyAttributeValue<object, ColumnAttribute, string>(propInfo, a => a.Name).Replace(" ", "_"));
                sb.Append(",");
            }

            --sb.Length;

            return sb.ToString();
        }

        #endregion

        #region Data Loaders

        private List<domain.PublicHoliday> LoadPublicHolidays()
        {
            using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                var repo = new PublicHolidayRepository(uow);
                return repo.GetQueryByDateRange(_Params.StartDateFilter, _Params.EndDateFilter).AsNoTracking().ToList();
            }
        }

        private List<domain.ClientCompanyInternalCompany> LoadClientHours()
        {
            using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                var repo = new ClientCompanyRepository(uow);
                return repo.GetClientHoursByCompanyID(29);
            }
        }

        private SortedList<int, EasyLinkKVP<int, string>> LoadProductManagerLookup(int? clientCompanyFilter)
        {
            using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                var repo = new ProductManagerRepository(uow);
                return repo.GetLookupByClientID(clientCompanyFilter);
            }
        }

        #endregion

        #region Lookups
        private string LookupCalloutType(DateTime? created, int? clientCompanyID, int? stateID)
        {
            if (created.HasValue && clientCompanyID.HasValue && stateID.HasValue)
            {
                var day = new DateTime(created.Value.Year, created.Value.Month, created.Value.Day);

                var state = stateID.Value;

                var hols = _PublicHols.Where(p => p.StateID.HasValue && p.HolidayDate == day && p.StateID.Value == state);

                var ph = hols.FirstOrDefault();

                if (ph != null)
                    return "PH";

                var aushols = _PublicHols.Where(p => !p.StateID.HasValue && p.HolidayDate == day);

                ph = aushols.FirstOrDefault();

                if (ph != null)
                    return "PH";

                var hrs = _ClientHours.Where(c => c.ClientCompanyID == (int) clientCompanyID);

                var ch = hrs.FirstOrDefault();

                if (ch != null)
                {
                    var calloutTime = new TimeSpan(created.Value.Hour, created.Value.Minute, created.Value.Second);

                    if (calloutTime.Ticks > ch.InHoursStartTime.Value && calloutTime.Ticks < ch.InHoursFinishTime.Value)
                        return "BH";
                    else
                        return "AH";
                }
            }

            return string.Empty;
        }

        private string LookupProductManager(int productID)
        {
            var pmString = string.Empty;

            if (_ProductManagerLookup != null)
            {
                EasyLinkKVP<int, string> pm = null;

                if (_ProductManagerLookup.TryGetValue(productID, out pm))
                    pmString = pm.Value;
            }

            return pmString;
        }
        #endregion

        #region Calculations
        private string CalculateResponseTime(crm.vw_MemberJobExport job)
        {
            if (job.KPIStart_DateTime.HasValue && job.AR_DateTime.HasValue)
            {
                var responseTime = job.AR_DateTime.Value - job.KPIStart_DateTime.Value;
                return ((int)Math.Round(responseTime.TotalMinutes)).ToString();
            }

            return string.Empty;
        }

        private int GetActiveCallouts(crm.vw_MemberJobExport job)
        {
            if (job.MembershipRenewalDate.HasValue && job.ClientCompanyID.HasValue)
            {
                int subscriptionPeriod = 0;

                var period = _ClientSubscriptionPeriod.TryGetValue((int)job.ClientCompanyID, out subscriptionPeriod);

                if (!period)
                {
                    subscriptionPeriod = EHAProductConfigurationAS.GetSubscriptionLengthMonths((int)job.ClientCompanyID);
                    _ClientSubscriptionPeriod.Add((int)job.ClientCompanyID, subscriptionPeriod);
                }

                var subStart = job.MembershipRenewalDate.Value.AddMonths(-subscriptionPeriod);

                using (var uow = EasyLinkBusiness.DataAccess.UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var repo = new EasyLinkBusiness.DataAccess.Repository.CRM.vw_MemberJobExportRepository(uow);

                    var result = repo.GetQuery().Where(mj => mj.SubscriptionProductID == job.SubscriptionProductID
                                                                && mj.KPIStart_DateTime.HasValue
                                                                    && mj.KPIStart_DateTime.Value > subStart
                                                                    && mj.KPIStart_DateTime.Value < job.MembershipRenewalDate.Value
                                                                && mj.JC_Code != "CANCEL"
                                                                && mj.JC_Code != "DROPOUT"
                                                                && mj.JC_Code != "DROPOUT-DRATERIO")
                                                                .Count();

                    return result;
                }
            }

            return 0;
        }
        #endregion
    }
}
