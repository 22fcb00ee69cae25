#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DataTransformServices.ReportGeneration;
using EasyLinkBusiness.DTO.Job.Exports;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;

#endregion

namespace EasyLinkBusiness.DataTransformServices.Job
{
    public class HomeScheduledDTS : IDataTransFormService
    {
        #region Private Fields

        private HomeScheduledParameters _Params;

        #endregion

        #region Private Constants

        private const int PageSize = 1000;

        #endregion

        #region Public Properties

        public HomeScheduledParameters Params
        {
            get { return _Params; }
        }

        public bool CanBeScheduled
        {
            get { return true; }
        }
        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="HomeScheduledDTS" /> class.
        /// </summary>
        public HomeScheduledDTS()
        {
            _Params = new HomeScheduledParameters();
            _Params.SuperType = _Params.GetType().AssemblyQualifiedName;
            _Params.UserRequested = true;
        }

        #endregion

        public IDataTransformParameters CreateParameterObject()
        {
            HomeScheduledParameters _params = new HomeScheduledParameters();
            _params.SuperType = _params.GetType().AssemblyQualifiedName;
            _params.UserRequested = true;
            return _params;
        }

        public Type GetParameterType()
        {
            return typeof(HomeScheduledParameters);
        }

        public List<EasyLinkKVP<string, string>> GetClientCompaniesForFilter(params object[] args)
        {
            int UserID = 0;
            if (args != null && args.Length > 0) int.TryParse(Convert.ToString(args[0]), out UserID);
            return ClientCompanyAS.GetJALVIRENClientListForDDL(UserID, false);
        }

        #region Public Methods
        /// <summary>
        ///     Generates the transform as CSV.
        /// </summary>
        /// <param name="params">The params.</param>
        /// <returns></returns>
        public string GenerateTransformAsCSV(IDataTransformParameters @params)
        {
            _Params = CastParams(@params);
            if (string.IsNullOrWhiteSpace(_Params.Filename))
                _Params.Filename = GetDefaultCSVFilename();
            var data = GetExportDTO();
            return GetCSV(data);
        }

        /// <summary>
        ///     Generates the transform as excel.
        /// </summary>
        /// <param name="params">The params.</param>
        /// <returns></returns>
        public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            _Params = CastParams(@params);
            if (string.IsNullOrWhiteSpace(_Params.Filename))
                _Params.Filename = GetDefaultExcelFilename();
            var data = GetExportDTO();
            return ExcelFunctions.GetExcel("Home Scheduled Export", "Jobs", data);
        }

        #endregion
        #region Public Structs/Classes

        public class HomeScheduledParameters : IDataTransformParameters
        {
            #region Interface members.

            public string Filename { get; set; }

            public bool GenerateHeader { get; set; }
            public string SuperType { get; set; }

            public bool UserRequested { get; set; }

            #endregion
            [ScheduledExtractParam("Client Company", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetClientCompaniesForFilter")]
            public int ClientCompanyFilter { get; set; }
            [ScheduledExtractParam("Date Cutoff Padding (Days)", ScheduledExtractParamAttribute.ControlTypes.TextBox)]
            public int CompletionCutoffDays { get; set; }
            public int UserID { get; set; }
            public IDataTransformParameters CreateParametersFromReportSettings(
                ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
            {
                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty).Replace(".XLSX", string.Empty).Replace(".XLS", string.Empty);
                if (reportSettings.RunDateInFilename)
                    reportSettings.FileName = string.Format(reportSettings.FileName + "_{0}",
                        extractGenerationTimestamp.ToString("dd_MMM_yyyy"));
                if (reportSettings.ExtractAsCSV)
                {
                    reportSettings.FileName += ".CSV";
                }
                else
                {
                    reportSettings.FileName += ".XLSX";
                }

                Filename = reportSettings.FileName;
                return this;
            }

            public string Serialize()
            {
                var x = new System.Xml.Serialization.XmlSerializer(this.GetType());
                using (var writer = new StringWriter())
                {
                    x.Serialize(writer, this);
                    return writer.ToString();
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        ///     Casts the params.
        /// </summary>
        /// <param name="params">The params.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidCastException">The parameters passed in are not of the correct type</exception>
        private HomeScheduledParameters CastParams(IDataTransformParameters @params)
        {
            if (@params is HomeScheduledParameters)
                return (HomeScheduledParameters)@params;
            throw new InvalidCastException("The parameters passed in are not of the correct type");
        }

        /// <summary>
        ///     Gets the default excel filename.
        /// </summary>
        /// <returns></returns>
        private string GetDefaultExcelFilename()
        {
            return string.Format("Home_Scheduled_Extract_{0}.xlsx", DateTime.Now.ToString("dd_MMM_yyyy"));
        }

        /// <summary>
        ///     Gets the default CSV filename.
        /// </summary>
        /// <returns></returns>
        private string GetDefaultCSVFilename()
        {
            return string.Format("Home_Scheduled_Extract_{0}.csv", DateTime.Now.ToString("dd_MMM_yyyy"));
        }

        private List<HomeScheduledExportDTO> GetExportDTO()
        {
            DateTime maximumFinalised = DateTime.Today.AddDays(-_Params.CompletionCutoffDays);
            List<HomeScheduledExportDTO> retList = new List<HomeScheduledExportDTO>();
            using (UnitOfWorkMC _UOW = UnitOfWorkMC.CreateUOWinExportMode())
            {
                vw_HomeScheduledExportRepository _HomeScheduledExportRepo = new vw_HomeScheduledExportRepository(_UOW);
                var baseQuery = _HomeScheduledExportRepo.GetQueryByActiveFinalisedAndClient(_Params.ClientCompanyFilter, maximumFinalised).OrderBy(x => x.ID);
                List<vw_EHAHomeScheduledExport> results = null;

                int pageNumber = 1;
                do
                {
                    int startSkip = ((pageNumber - 1) * PageSize);
                    results = baseQuery.Skip(startSkip).Take(PageSize).ToList();
                    retList.AddRange(TransposeExport(results));
                    pageNumber++;
                } while (results != null && results.Count != 0);
            }
            return retList;
        }

        private IEnumerable<HomeScheduledExportDTO> TransposeExport(List<vw_EHAHomeScheduledExport> jobs)
        {
            List<HomeScheduledExportDTO> retList = new List<HomeScheduledExportDTO>();
            foreach (var job in jobs)
            {
                HomeScheduledExportDTO newItem = new HomeScheduledExportDTO();

                //converting our timezones on each item of our dates
                var dates = JobHelperAS.GetAppointmentDates(job.AppointmentDate, job.AppointmentWindowStartTicks, job.AppointmentWindowEndTicks);
                if (!string.IsNullOrWhiteSpace(job.TimezoneInfoID))
                {
                    var timezoneInfo = TimeZoneInfo.FindSystemTimeZoneById(job.TimezoneInfoID);
                    if (timezoneInfo != null)
                    {
                        if (job.ArrivedTimestamp != null)
                            job.ArrivedTimestamp = TimeZoneInfo.ConvertTime((DateTime)job.ArrivedTimestamp, timezoneInfo);
                        if (job.Registered != null)
                            job.Registered = TimeZoneInfo.ConvertTime((DateTime)job.Registered, timezoneInfo);
                        if (job.CompletedTimestamp != null)
                            job.CompletedTimestamp = TimeZoneInfo.ConvertTime((DateTime)job.CompletedTimestamp, timezoneInfo);
                        if (job.EmailedTimestamp != null)
                            job.EmailedTimestamp = TimeZoneInfo.ConvertTime((DateTime)job.EmailedTimestamp, timezoneInfo);
                        if (job.FinalisedTimestamp != null)
                            job.FinalisedTimestamp = TimeZoneInfo.ConvertTime((DateTime)job.FinalisedTimestamp, timezoneInfo);
                        if (job.LostTimestamp != null)
                            job.LostTimestamp = TimeZoneInfo.ConvertTime((DateTime)job.LostTimestamp, timezoneInfo);
                    }

                }



                newItem.Appointment = JobHelperAS.GetFormattedAppointment(dates);
                newItem.ArrivedDate = job.ArrivedTimestamp != null ? job.ArrivedTimestamp.Value.ToString("dd MMM yyyy") : string.Empty;

                newItem.ArrivedInFirst30 = GetArrivedInFirst30Minutes(dates, job.ArrivedTimestamp);
                newItem.ArrivedInWindow = GetArrivedInWindow(dates, job.ArrivedTimestamp);

                newItem.ArrivedTime = job.ArrivedTimestamp != null ? job.ArrivedTimestamp.Value.ToString("HH:mm") : string.Empty;

                newItem.AttendedCompleted = job.AttendedCompleted != null ? (job.AttendedCompleted.Value == true ? "Yes" : "No") : string.Empty;

                newItem.CompletedDate = job.CompletedTimestamp != null ? job.CompletedTimestamp.Value.ToString("dd MMM yyyy") : string.Empty;
                newItem.CompletedTime = job.CompletedTimestamp != null ? job.CompletedTimestamp.Value.ToString("HH:mm") : string.Empty;

                newItem.ExternalJobID = job.ExternalJobID ?? string.Empty;
                newItem.JobNo = job.Job_No;              
                newItem.JobTypeName = job.JobTypeName ?? string.Empty;

                newItem.LostDate = job.LostTimestamp != null ? job.LostTimestamp.Value.ToString("dd MMM yyyy") : string.Empty;
                newItem.LostReason = job.LostReason ?? string.Empty;
                newItem.LostTime = job.LostTimestamp != null ? job.LostTimestamp.Value.ToString("HH:mm") : string.Empty;

                newItem.RegisteredDate = job.Registered != null ? job.Registered.Value.ToString("dd MMM yyyy") : string.Empty;
                newItem.RegisteredTime = job.Registered != null ? job.Registered.Value.ToString("HH:mm") : string.Empty;


                newItem.ReportEmailed = job.EmailedTimestamp != null ? "Yes" : "No";
                newItem.ReportEmailedDate = job.EmailedTimestamp != null ? job.EmailedTimestamp.Value.ToString("dd MMM yyyy") : string.Empty;
                newItem.ReportEmailedTime = job.EmailedTimestamp != null ? job.EmailedTimestamp.Value.ToString("HH:mm") : string.Empty;

                newItem.ReportTurnaround = GetReportTurnaroundHours(job.CompletedTimestamp, job.EmailedTimestamp);

                newItem.ReportUploaded = job.ReportUploaded != null ? (job.ReportUploaded.Value == true ? "Yes" : "No") : "No";
                newItem.RescheduleEvents = job.RescheduleEvents.ToString();
                newItem.SiteAddress = job.SiteAddress;
                newItem.SiteAddressPostcode = job.PostCode;
                newItem.SiteAddressSuburbName = job.SuburbName;
                newItem.StatusName = job.CurrentStatusName;
                newItem.TimeOnSite = GetTimeOnSiteMinutes(job.ArrivedTimestamp, job.CompletedTimestamp);
                retList.Add(newItem);
            }
            return retList;
        }

        private string GetArrivedInWindow(Tuple<DateTime, DateTime> appointment, DateTime? arrival)
        {
            if (appointment != null && arrival.HasValue)
            {
                //IF GREATER AFTER and lesser before - lesser/greater comparison is by time
                if (DateTime.Compare(arrival.Value, appointment.Item1) > 0 && DateTime.Compare(arrival.Value, appointment.Item2) < 0)
                    return "Yes";
                else
                    return "No";
            }
            else return string.Empty;

        }

        private string GetArrivedInFirst30Minutes(Tuple<DateTime, DateTime> appointment, DateTime? arrival)
        {
            if (appointment != null && arrival.HasValue)
            {
                //IF GREATER AFTER and lesser before - lesser/greater comparison is by time
                if (DateTime.Compare(arrival.Value, appointment.Item1) > 0 && DateTime.Compare(arrival.Value, appointment.Item1.AddMinutes(30)) < 0)
                    return "Yes";
                else
                    return "No";
            }
            else return string.Empty;

        }

        private string GetReportTurnaroundHours(DateTime? completed, DateTime? emailed)
        {
            if (completed.HasValue && emailed.HasValue)
            {
                var timeDiff = new decimal(Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Minute, completed.Value, emailed.Value, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1));
                timeDiff = decimal.Divide(timeDiff, 60);
                var asInt = decimal.Round(timeDiff);
                return asInt.ToString();
            }
            else return string.Empty;
        }

        private string GetTimeOnSiteMinutes(DateTime? arrived, DateTime? completed)
        {
            if (arrived.HasValue && completed.HasValue)
            {
                var timeDiff = new decimal(Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Second, arrived.Value, completed.Value, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1));
                timeDiff = decimal.Divide(timeDiff, 60);
                var asInt = decimal.Round(timeDiff);
                return asInt.ToString();
            }
            else return string.Empty;
        }

        /// <summary>
        ///     Gets the CSV.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private string GetCSV(List<HomeScheduledExportDTO> data)
        {
            StringBuilder sb = new StringBuilder();
            if (_Params.GenerateHeader)
            {
                sb.AppendLine(GenerateCSVHeader());
            }
            foreach (var item in data)
            {
                sb.AppendFormat(@"{0}", item.ToCSV());
                sb.AppendLine();
            }

            return sb.ToString();
        }

        /// <summary>
        ///     Generates the CSV header.
        /// </summary>
        /// <returns></returns>
        private string GenerateCSVHeader()
        {
            StringBuilder sb = new StringBuilder();
            var dto = new HomeScheduledExportDTO();
            var properties = dto.GetType().GetProperties();
            foreach (var prop in properties)
            {
                sb.Append(PropertyHelper<HomeScheduledExportDTO>.GetPropertyAttributeValue<object, ColumnAttribute, string>(prop, (a => a.Name)).Replace(" ", "_"));
                sb.Append(",");
            }
            sb.Length -= 1;
            return sb.ToString();
        }

        #endregion
    }
}
