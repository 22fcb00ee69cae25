using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.EhaProduct;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataTransformServices.Job
{
    public class JobReconcilliationDTS : IDataTransFormService, IDataTransformMemberBased
    {
        public class JobReconcilliationParameters : IDataTransformParameters
        {
            public string Filename { get; set; }
            public bool GenerateHeader { get; set; }
            public string SuperType { get; set; }
            public bool UserRequested { get; set; }

            [ScheduledExtractParam("Client Company", ScheduledExtractParamAttribute.ControlTypes.DropDownList,
                "GetClientCompaniesForFilter")]
            public int? ClientCompanyFilter { get; set; }

            [ScheduledExtractParam("Select Date Range", ScheduledExtractParamAttribute.ControlTypes.DateRangePicker)]
            public DateTime? StartDateFilter { get; set; }

            public DateTime? EndDateFilter { get; set; }
            public int UserID { get; set; }

            public IDataTransformParameters CreateParametersFromReportSettings(ReportGenerationSettings reportSettings,
                DateTime extractGenerationTimestamp)
            {
                //Some fo the reports have been configured with trailing file extensions to be added
                //since the code adds them for the user we need to remove them and consider the entered
                //name as the name up to the extension
                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty)
                    .Replace(".XLSX", string.Empty)
                    .Replace(".XLS", string.Empty);
                if (reportSettings.RunDateInFilename)
                    reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}",
                                                  extractGenerationTimestamp.ToString("dd_MMM_yyyy"));
                if (reportSettings.ExtractAsCSV)
                    reportSettings.FileName = reportSettings.FileName + ".CSV";
                else
                    reportSettings.FileName = reportSettings.FileName + ".XLSX";

                Filename = reportSettings.FileName;
                var qDates = reportSettings.GetQueryDateRange(extractGenerationTimestamp);
                StartDateFilter = qDates.StartDate;
                EndDateFilter = qDates.EndDate;

                //Since the Endate will often be the first day after the queried period, to improve
                //code readability we will need to subtract 1 day from the enddate here.
                if (EndDateFilter.HasValue)
                {
                    EndDateFilter = EndDateFilter.Value.AddDays(-1);
                }

                return this;
            }

            public string Serialize()
            {
                var ser = new XmlSerializer(GetType());
                using (var textWrtr = new System.IO.StringWriter())
                {
                    ser.Serialize(textWrtr, this);
                    return textWrtr.ToString();
                }
            }
        }

        private class IncidentProductHelper
        {
            private SortedList<int, List<EHAJobIncidentProduct>> _PageIncidentProducts;
            private SortedList<int, List<int>> _TriageFeeProducts;
            private SortedList<int, List<int>> _ServiceFeeProducts;
            private int? _ClientFilterID;

            public IncidentProductHelper(int? clientFilterID)
            {
                _ClientFilterID = clientFilterID;
                if (clientFilterID.HasValue)
                {
                    var ids = new List<int>();
                    ids.Add(clientFilterID.Value);
                    LoadFeeProducts(ids);
                }
            }

            public SortedList<int, List<EHAJobIncidentProduct>> LoadIncidentProducts(List<vw_MemberJobExport> jobs)
            {
                if (!_ClientFilterID.HasValue)
                {
                    var clientIDs = jobs.Where(j => j.ClientCompanyID.HasValue).Select(j => j.ClientCompanyID.Value)
                        .Distinct().ToList();
                    LoadFeeProducts(clientIDs);
                }

                var jobIDs = jobs.Select(j => j.ID).Distinct().ToList();

                using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var repo = new IncidentProductRepository(uow);
                    _PageIncidentProducts = new SortedList<int, List<EHAJobIncidentProduct>>(repo
                        .GetQueryByJobIDList(jobIDs).AsNoTracking().GroupBy(j => j.JobID).ToDictionary(jg => jg.Key,
                            jg => jg.ToList()));
                }

                return _PageIncidentProducts;
            }

            public Tuple<string, string, string> GetPriceBreakdown(vw_MemberJobExport job)
            {
                var jobIncidentProducts = GetJobIncidentProducts(job.ID);
                var jobCalloutIncidentProducts =
                    GetJobCalloutIncidentProducts(job.ClientCompanyID, jobIncidentProducts);
                var triageIncidentProducts = GetTriageIncidentProducts(job.ClientCompanyID, jobIncidentProducts);
                var serviceIncidentProducts = GetServiceIncidentProducts(job.ClientCompanyID, jobIncidentProducts);

                var calloutFeeAmount = GetCalloutFeeAmount(jobCalloutIncidentProducts, serviceIncidentProducts);
                var triageFeeAmount = GetTriageFeeAmount(triageIncidentProducts);
                var partsFeeAmount = GetPartsFeeAmount(jobIncidentProducts, triageIncidentProducts,
                    serviceIncidentProducts);



                return new Tuple<string, string, string>(calloutFeeAmount.ToString("c"), triageFeeAmount.ToString("c"),
                    partsFeeAmount.ToString("c"));
            }

            private void LoadFeeProducts(List<int> clientIDs)
            {
                _ServiceFeeProducts = new SortedList<int, List<int>>();
                var triageFeeProductCodes = EHAProductConfigurationAS.GetServiceFeeNames();
                using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var clientProductRepo = new ClientProductRepository(uow);
                    var triageRepo = new TriageFeeProductConfigRepository(uow);

                    foreach (var clientID in clientIDs)
                    {
                        List<string> feeProductNames = null;
                        if (triageFeeProductCodes.TryGetValue(clientID, out feeProductNames))
                            _ServiceFeeProducts.Add(clientID,
                                clientProductRepo.GetQueryByClientCodeList(clientID, feeProductNames).AsNoTracking()
                                    .Select(p => p.ID).ToList());
                    }

                    _TriageFeeProducts = new SortedList<int, List<int>>(triageRepo.GetQueryByClientIDs(clientIDs)
                        .AsNoTracking().Select(t => new {t.ClientCompanyID, t.ClientProductID})
                        .GroupBy(t => t.ClientCompanyID).ToDictionary(g => g.Key, g => g.Select(gg => gg.ClientProductID).ToList()));
                }
            }

            private List<EHAJobIncidentProduct> GetJobIncidentProducts(int jobID)
            {
                List<EHAJobIncidentProduct> retVal = null;
                if (_PageIncidentProducts.TryGetValue(jobID, out retVal))
                    return retVal;

                return new List<EHAJobIncidentProduct>();
            }

            private List<EHAJobIncidentProduct> GetJobCalloutIncidentProducts(int? jobClientCompanyID,
                List<EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<EHAJobIncidentProduct>();

                var products = jobIncidentProducts.ToLookup(ip => ip.IsCalloutProduct);

                return products[true].ToList();
            }

            private List<EHAJobIncidentProduct> GetTriageIncidentProducts(int? jobClientCompanyID,
                List<EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<EHAJobIncidentProduct>();

                List<int> triageFeeIDs = null;
                if (_TriageFeeProducts.TryGetValue(jobClientCompanyID.Value, out triageFeeIDs))
                    return jobIncidentProducts.Where(ip =>
                        ip.ClientProductID.HasValue && triageFeeIDs.Contains(ip.ClientProductID.Value)).ToList();

                return new List<EHAJobIncidentProduct>();
            }

            private List<EHAJobIncidentProduct> GetServiceIncidentProducts(int? jobClientCompanyID,
                List<EHAJobIncidentProduct> jobIncidentProducts)
            {
                if (!jobClientCompanyID.HasValue)
                    return new List<EHAJobIncidentProduct>();

                List<int> serviceFeeIDs = null;
                if (_ServiceFeeProducts.TryGetValue(jobClientCompanyID.Value, out serviceFeeIDs))
                    return jobIncidentProducts.Where(ip =>
                        ip.ClientProductID.HasValue && serviceFeeIDs.Contains(ip.ClientProductID.Value)).ToList();

                return new List<EHAJobIncidentProduct>();
            }

            private decimal GetCalloutFeeAmount(List<EHAJobIncidentProduct> calloutIncidentProducts,
                List<EHAJobIncidentProduct> serviceIncidentProducts)
            {
                var retVal = new decimal();
                foreach (var p in calloutIncidentProducts)
                    retVal += new decimal(p.Quantity) * p.Price;
                foreach (var p in serviceIncidentProducts)
                    retVal += new decimal(p.Quantity) * p.Price;

                return retVal;
            }

            private decimal GetTriageFeeAmount(List<EHAJobIncidentProduct> triageIncidentProducts)
            {
                var retVal = new decimal();
                foreach (var p in triageIncidentProducts)
                    retVal += new decimal(p.Quantity) * p.Price;

                return retVal;
            }

            private decimal GetPartsFeeAmount(List<EHAJobIncidentProduct> jobIncidentProducts,
                List<EHAJobIncidentProduct> triageIncidentProducts,
                List<EHAJobIncidentProduct> serviceIncidentProducts)
            {
                var retVal = new decimal();
                var allProductIDs = jobIncidentProducts.Where(ip => ip.ClientProductID.HasValue).Select(ip => ip.ID)
                    .ToList();
                var triageIDs = triageIncidentProducts.Select(ip => ip.ID).ToList();
                var serviceFeeIDs = serviceIncidentProducts.Select(ip => ip.ID).ToList();

                var nonPartProducts = allProductIDs.Except(triageIDs).Except(serviceFeeIDs).ToList();
                var partProducts = jobIncidentProducts.Where(ip => nonPartProducts.Contains(ip.ID)).ToList();

                foreach (var p in partProducts)
                    retVal += new decimal(p.Quantity) * p.Price;

                return retVal;
            }
        }

        private JobReconcilliationParameters _Params;
        private List<int> _MemberIDList;
        private List<Models.PublicHoliday> _PublicHols;
        private List<ClientCompanyInternalCompany> _ClientHours;
        private SortedList<int, EasyLinkKVP<int, string>> _ProductManagerLookup;
        private IncidentProductHelper _IncidentProducts;
        private SortedList<int, int> _ClientSubscriptionPeriod;

        public JobReconcilliationParameters Params
        {
            get { return _Params; }
        }

        public List<int> MemberIDList
        {
            get { return _MemberIDList; }
        }

        public bool CanBeScheduled
        {
            get { return true; }
        }

        public JobReconcilliationDTS()
        {
            _Params = new JobReconcilliationParameters();
            _Params.SuperType = _Params.GetType().AssemblyQualifiedName;
            _Params.UserRequested = true;
            _MemberIDList = new List<int>();
            _ClientSubscriptionPeriod = new SortedList<int, int>();
        }

        public IDataTransformParameters CreateParameterObject()
        {
            var retVal = new JobReconcilliationParameters();
            retVal.SuperType = retVal.GetType().AssemblyQualifiedName;
            retVal.UserRequested = true;
            return retVal;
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

        public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            _Params = CastParams(@params);
            if (string.IsNullOrWhiteSpace(_Params.Filename))
                _Params.Filename = GetDefaultExcelFilename();

            Initialise();
            return EasyLinkBusiness.Utilities.ExcelFunctions.GetExcel("Incident Reconcilliation Export",
                "Incidents", GetExportDTO(), null);
        }

        #region DDL's

        public List<EasyLinkKVP<string, string>> GetClientCompaniesForFilter(params object[] args)
        {
            var roleID = 0;
            if (args != null && args.Length > 0)
                int.TryParse(Convert.ToString(args[0]), out roleID);

            return ClientCompanyAS.GetJALVIRENClientListForDDL(roleID, true);
        }

        #endregion

        #region Support Code

        private JobReconcilliationParameters CastParams(IDataTransformParameters @params)
        {
            if (@params is JobReconcilliationParameters)
                return (JobReconcilliationParameters) @params;
            else
                throw new InvalidCastException("The parameters passed in are not of the correct type");
        }

        private string GetDefaultExcelFilename()
        {
            return string.Format("Incident_RCTI_Reconcilliation_{0}.xlsx", DateTime.Now.ToString("dd_MMM_yyyy"));
        }

        private string GetDefaultCSVFilename()
        {
            return string.Format("Incident_RCTI_Reconcilliation_{0}.csv", DateTime.Now.ToString("dd_MMM_yyyy"));
        }

        private void Initialise()
        {
            _PublicHols = LoadPublicHolidays();
            _ClientHours = LoadClientHours();
            _ProductManagerLookup = LoadProductManagerLookup(_Params.ClientCompanyFilter);
            _IncidentProducts = new IncidentProductHelper(_Params.ClientCompanyFilter);
        }

        private List<MemberJobReconcilliationExportDTO> GetExportDTO()
        {
            var retVal = new List<MemberJobReconcilliationExportDTO>();
            _MemberIDList = new List<int>();
            using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                var repo = new vw_MemberJobExportRepository(uow);
                var queryn = repo.GetQueryForExport(_Params.ClientCompanyFilter, _Params.StartDateFilter,
                    _Params.EndDateFilter).OrderBy(j => j.ID);

                List<vw_MemberJobExport> items = null;
                var pageNo = 1;

                bool breakOut = false;
                do
                {
                    var skip = (pageNo - 1) * 1000;
                    items = queryn.Skip(skip).Take(1000).ToList();
                    _IncidentProducts.LoadIncidentProducts(items);
                    retVal.AddRange(TransposeExport(items));

                    pageNo += 1;

                    if(items == null || items.Count == 0)
                        breakOut = true;
                } while (!breakOut);
            }

            _MemberIDList = MemberIDList.Distinct().ToList();

            return retVal;
        }

        private IEnumerable<MemberJobReconcilliationExportDTO> TransposeExport(List<vw_MemberJobExport> jobs)
        {
            var retVal = new List<MemberJobReconcilliationExportDTO>();


            foreach (var j in jobs)
            {
                var item = new MemberJobReconcilliationExportDTO();
                MemberIDList.Add(j.SubscriptionID);

                //Any time based info needs to be converted from GMT to the AFFILIATE TIMEZONE
                if (!string.IsNullOrWhiteSpace(j.TimezoneInfoID))
                {
                    var tzoneInfo = TimeZoneInfo.FindSystemTimeZoneById(j.TimezoneInfoID);
                    if (tzoneInfo != null)
                    {
                        if (j.JRCVD_DateTime.HasValue)
                            j.JRCVD_DateTime = TimeZoneInfo.ConvertTime(j.JRCVD_DateTime.Value, tzoneInfo);
                        if (j.KPIStart_DateTime.HasValue)
                            j.KPIStart_DateTime = TimeZoneInfo.ConvertTime(j.KPIStart_DateTime.Value, tzoneInfo);
                        if (j.DP_DateTime.HasValue)
                            j.DP_DateTime = TimeZoneInfo.ConvertTime(j.DP_DateTime.Value, tzoneInfo);
                        if (j.ER_DateTime.HasValue)
                            j.ER_DateTime = TimeZoneInfo.ConvertTime(j.ER_DateTime.Value, tzoneInfo);
                        if (j.AR_DateTime.HasValue)
                            j.AR_DateTime = TimeZoneInfo.ConvertTime(j.AR_DateTime.Value, tzoneInfo);
                        if (j.JC_DateTime.HasValue)
                            j.JC_DateTime = TimeZoneInfo.ConvertTime(j.JC_DateTime.Value, tzoneInfo);
                    }
                }

                var productPriceBreakdown = _IncidentProducts.GetPriceBreakdown(j);

                item.Address = j.Address;
                item.ArrivalTime = j.AR_DateTime.HasValue ? j.AR_DateTime.Value.ToString("HH:mm") : string.Empty;
                item.CallerEmail = j.CallerEmail;
                item.CallerName = j.CallerName;
                item.CallerPhone = string.IsNullOrWhiteSpace(j.CallerPhone) ? j.CallerMobile : j.CallerPhone;
                item.CalloutAmount = productPriceBreakdown.Item1;
                item.CalloutType = LookupCalloutType(j.JRCVD_DateTime, j.ClientCompanyID, j.StateID);
                item.ClientCompany = j.ClientCompanyName;
                item.ClientMemberNo = j.ClientMemberNumber;
                item.CompletedDate = j.JC_DateTime.HasValue ? j.JC_DateTime.Value.ToString("dd MMM yyyy") : string.Empty;
                item.CompletedTime = j.JC_DateTime.HasValue ? j.JC_DateTime.Value.ToString("HH:mm") : string.Empty;
                item.CompletionCode = j.JC_Code;
                item.CreateDate = j.JRCVD_DateTime.HasValue ? j.JRCVD_DateTime.Value.ToString("dd MMM yyyy") : string.Empty;
                item.CreateTime = j.JRCVD_DateTime.HasValue ? j.JRCVD_DateTime.Value.ToString("HH:mm") : string.Empty;
                item.DispatchTime = j.DP_DateTime.HasValue ? j.DP_DateTime.Value.ToString("HH:mm") : string.Empty;
                item.EnrouteTime = j.ER_DateTime.HasValue ? j.ER_DateTime.Value.ToString("HH:mm") : string.Empty;
                item.JobAmount = j.JobAmount.HasValue ? j.JobAmount.Value.ToString("c") : decimal.Zero.ToString("c");
                item.JobNo = j.Job_No;
                item.JobSource = j.JobSourceName;
                item.JobType = j.JobType;
                item.MemberID = j.SubscriptionID.ToString();
                item.MemberProductID = j.SubscriptionProductID.ToString();
                item.PartsAmount = productPriceBreakdown.Item3;
                item.Postcode = j.PostCode;
                item.ProductName = j.ProductName;
                item.ProjectID = j.EasyBuildID;
                item.Quote = j.FurtherWorksRequired ? "Yes" : "No";
                item.ResponseTime = CalculateResponseTime(j);
                item.Status = j.StatusName;
                item.Suburb = j.SuburbName;
                item.Technician = (j.TechnicianFirstName + " " + j.TechnicianLastName).Trim();
                item.TriageAmount = productPriceBreakdown.Item2;
                item.VendorName = j.VendorName;
                item.WorkType = j.WorkType;
                item.ActiveSubsCallouts = GetActiveCallouts(j).ToString();
                item.ProductManager = LookupProductManager(j.ClientSubscriptionProductID);

                retVal.Add(item);
            }

            return retVal;
        }

        private string GetCSV(List<MemberJobReconcilliationExportDTO> data)
        {
            var output = new StringBuilder();
            if (_Params.GenerateHeader)
                output.AppendLine(GenerateCSVHeader());
            foreach (var d in data)
            {
                output.AppendFormat("{0}", d.ToCSV());
                output.AppendLine();
            }

            return output.ToString();
        }

        private string GenerateCSVHeader()
        {
            var retVal = new StringBuilder();
            var listComponent = new MemberJobReconcilliationExportDTO();
            PropertyInfo[] properties = listComponent.GetType().GetProperties();

            foreach (PropertyInfo p in properties)
            {
                retVal.Append(PropertyHelper<MemberJobReconcilliationExportDTO>
                    .GetPropertyAttributeValue<object, ColumnAttribute, string>
                    (p, a => a.Name).Replace(" ", "_"));

                retVal.Append(",");
            }


            var csvLength = retVal.Length - 1;
            retVal.Length = csvLength;
            return retVal.ToString();
        }

        private List<Models.PublicHoliday> LoadPublicHolidays()
        {
            using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                var repo = new PublicHolidayRepository(uow);
                return repo.GetQueryByDateRange(_Params.StartDateFilter, _Params.EndDateFilter).AsNoTracking().ToList();
            }
        }

        private List<ClientCompanyInternalCompany> LoadClientHours()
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

        private string LookupCalloutType(DateTime? created, int? clientCompanyID, int? stateID)
        {
            if (created.HasValue && clientCompanyID.HasValue && stateID.HasValue)
            {
                //Only care about the Date component
                var createdDate = new DateTime(created.Value.Year, created.Value.Month, created.Value.Day);
                var phol = _PublicHols.Where(p => p.StateID.HasValue && p.StateID.Value == stateID.Value &&
                                                  DateTime.Compare(p.HolidayDate, createdDate) == 0)
                    .FirstOrDefault();

                if (phol != null)
                    return "PH";

                phol = _PublicHols.Where(
                        p => !p.StateID.HasValue && DateTime.Compare(p.HolidayDate, createdDate) == 0)
                    .FirstOrDefault();
                if (phol != null)
                    return "PH";

                var clientHour = _ClientHours.Where(c => c.ClientCompanyID == clientCompanyID.Value).FirstOrDefault();
                if (clientHour != null)
                {
                    var createdTime = new TimeSpan(created.Value.Hour, created.Value.Minute, created.Value.Second);
                    if (createdTime.Ticks > clientHour.InHoursStartTime.Value &&
                        createdTime.Ticks < clientHour.InHoursFinishTime.Value)
                        return "BH";

                    return "AH";
                }
            }

            return string.Empty;
        }

        private string LookupProductManager(int productID)
        {
            var retVal = string.Empty;
            if (_ProductManagerLookup != null)
            {
                EasyLinkKVP<int, string> pm = null;
                if (_ProductManagerLookup.TryGetValue(productID, out pm))
                    retVal = pm.Value;
            }

            return retVal;
        }

        private string CalculateResponseTime(vw_MemberJobExport job)
        {
            if (job.KPIStart_DateTime.HasValue && job.AR_DateTime.HasValue)
            {
                var span = job.AR_DateTime.Value.Subtract(job.KPIStart_DateTime.Value);
                return ((int) Math.Round(span.TotalMinutes)).ToString();
            }

            return string.Empty;
        }

        private int GetActiveCallouts(vw_MemberJobExport job)
        {
            if (job.MembershipRenewalDate.HasValue && job.ClientCompanyID.HasValue)
            {
                //Active callouts, is a count of the callouts for the subscription product within the subscription period
                //ending at the renewal date.
                //NOTE : we are including jobs for the subscription period for purposes of clearity when reporting.
                int clientAnniversaryMonths = 0;
                if (!_ClientSubscriptionPeriod.TryGetValue(job.ClientCompanyID.Value, out clientAnniversaryMonths))
                {
                    clientAnniversaryMonths = EHAProductConfigurationAS.GetSubscriptionLengthMonths(job.ClientCompanyID.Value);
                    _ClientSubscriptionPeriod.Add(job.ClientCompanyID.Value, clientAnniversaryMonths);
                }

                var subscriptionEnd = job.MembershipRenewalDate.Value;
                var subscriptionStart = job.MembershipRenewalDate.Value.AddMonths(0 - clientAnniversaryMonths);

                using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var repo = new vw_MemberJobExportRepository(uow);
                    return repo.GetQuery().Where(mj =>
                        mj.SubscriptionProductID == job.SubscriptionProductID &&
                        mj.KPIStart_DateTime.HasValue && mj.KPIStart_DateTime.Value > subscriptionStart &&
                        mj.KPIStart_DateTime.Value < subscriptionEnd &&
                        mj.JC_Code != "CANCEL" && mj.JC_Code != "DROPOUT" && mj.JC_Code != "DROPOUT-DRATERIO").Count();
                }
            }

            return 0;
        }
        #endregion
    }
}
