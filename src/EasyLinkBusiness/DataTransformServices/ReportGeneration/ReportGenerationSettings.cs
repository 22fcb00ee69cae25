using System;
using System.Xml.Serialization;
using System.IO;
using System.Globalization;
using EasyLinkBusiness.Utilities.ExtensionMethods;

namespace EasyLinkBusiness.DataTransformServices.ReportGeneration
{
    public class ReportGenerationSettings
    {

        #region Properties

        public string DTSSuperType { get; set; }

        public string DTSParamSuperType { get; set; }

        public string DTSParametersXML { get; set; }

        public int TransferTypeID { get; set; }

        public bool ExtractAsCSV { get; set; }

        public string ColloquialName { get; set; }

        public string FileName { get; set; }

        public bool RunDateInFilename { get; set; }

        public int ExtractFrequencyID { get; set; }

        public int? ExtractDayOfWeekID { get; set; }

        public int? ExtractDay { get; set; }

        public int? ExtractQueryStartDateID { get; set; }

        public int? ExtractQueryStartDateOffset { get; set; }

        public int? ExtractQueryDurationID { get; set; }

        public int? ExtractQueryDurationRangeMultiplier { get; set; }

        public int? DistributionHandlerID { get; set; }

        public string DistributionFolder { get; set; }


        private ExtractDateType Frequency
        {
            get { return (ExtractDateType)this.ExtractFrequencyID; }
        }

        private ExtractDateType ExtractQueryDuration
        {
            get { return (ExtractDateType)this.ExtractQueryDurationID.Value; }
        }

        private ExtractDateType ExtractQueryStartDateType
        {
            get { return (ExtractDateType)this.ExtractQueryStartDateID.Value; }
        }

        public struct DateRange
        {
            public DateTime? StartDate { get; set; }
            public DateTime? EndDate { get; set; }

            public DateRange(DateTime? startDate, DateTime? endDate)
                : this()
            {
                this.StartDate = startDate;
                this.EndDate = endDate;
            }
        }

        protected internal enum ExtractDateType
        {
            None = 0,
            Day = 1,
            Week = 2,
            Month = 3,
            Quarter = 4,
            Year = 5
        }
        #endregion

        public ReportGenerationSettings()
        {

        }

        public static ReportGenerationSettings Deserialize(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) { throw new NullReferenceException("No report sub task parameters provided."); }

            var xs = new XmlSerializer(new ReportGenerationSettings().GetType());

            using (StringReader sr = new StringReader(xml))
            {
                return (ReportGenerationSettings)xs.Deserialize(sr);
            }
        }

		public static ReportGenerationSettings Create(string templateID, int transferTypeID, bool isCSV, string name, string filename, bool addDateToFilename, int frequencyID, int frequencyDayOfWeek, int frequencyDayNumber, int? distributionID, string distributionFolder, int? startDateOffset, int? startDateRange, int? duration, int? durationRange)
		{
             return new ReportGenerationSettings
                {
                    DTSSuperType = templateID,
                    ColloquialName = name,
                    DistributionHandlerID = distributionID,
                    DistributionFolder = distributionFolder,
                    DTSParametersXML = null,

                    ExtractAsCSV = isCSV,
                    ExtractDay = frequencyDayNumber == 0 ? (int?)null : frequencyDayNumber,
                    ExtractDayOfWeekID = frequencyDayOfWeek == -1 ? (int?)null : frequencyDayOfWeek,
                    ExtractFrequencyID = frequencyID,
                    ExtractQueryDurationID = durationRange,
                    ExtractQueryDurationRangeMultiplier = duration,
                    ExtractQueryStartDateID = startDateRange,
                    ExtractQueryStartDateOffset = (startDateOffset > 0) ? 0 - startDateOffset : startDateOffset,

                    FileName = filename,
                    RunDateInFilename = addDateToFilename,
                    TransferTypeID = transferTypeID
                };
        }

        public string Serialize()
        {
            var xs = new XmlSerializer(this.GetType());

            using (StringWriter tr = new StringWriter())
            {
                xs.Serialize(tr, this);
                return tr.ToString();
            }
        }

        public IDataTransformParameters DeserializeDTSParameters()
        {
            if ((string.IsNullOrWhiteSpace(this.DTSParametersXML)))
            {
                throw new NullReferenceException("No DTS parameters XML was recovered.");
            }

            IDataTransformParameters DTSParametersObject = null;
            var objType = Type.GetType(DTSParamSuperType);

            XmlSerializer xs = new XmlSerializer(objType);
            using (StringReader sr = new StringReader(this.DTSParametersXML))
            {
                DTSParametersObject = (IDataTransformParameters)xs.Deserialize(sr);
            }

            return DTSParametersObject;
        }

        public DateTime GetLastScheduledRunDate(DateTime triggerDate)
        {
            if ((ExtractDayOfWeekID.HasValue && ExtractDayOfWeekID.Value == -1)) { ExtractDayOfWeekID = null; }
            if ((ExtractDay.HasValue && ExtractDay.Value == 0)) { ExtractDay = null; }

            switch (Frequency)
            {
                case ExtractDateType.None:
                    throw new InvalidOperationException("No Frequency set for scheduled extract");
                case ExtractDateType.Day:
                    return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
                case ExtractDateType.Week:
                    return GetLastWeeklyRunDate(triggerDate);
                case ExtractDateType.Month:
                    return GetLastMonthlyRunDate(triggerDate);
                case ExtractDateType.Quarter:
                    return GetLastQuarterlyRunDate(triggerDate);
                case ExtractDateType.Year:
                    return GetLastYearlyRunDate(triggerDate);
                default:
                    throw new InvalidDataException("Invalid Frequency set for scheduled extract");
            }
        }

        public DateRange GetQueryDateRange(DateTime triggerDate)
        {
            if (this.ExtractQueryDurationRangeMultiplier.HasValue && this.ExtractQueryDurationID.HasValue && this.ExtractQueryStartDateID.HasValue && this.ExtractQueryStartDateOffset.HasValue)
            {
                DateTime? startDate = this.GetStartDate(triggerDate);
                DateTime? endDate = null;
                if (startDate.HasValue)
                {
                    endDate = this.GetEndDate(startDate.Value);
                    if (startDate.Value < System.Data.SqlTypes.SqlDateTime.MinValue.Value) { startDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value; }
                    if (endDate != null)
                    {
                        if (endDate.Value > System.Data.SqlTypes.SqlDateTime.MaxValue.Value)
                            endDate = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                    }
                }

                return new DateRange(startDate, endDate);
            }
            else
            {
                throw new NullReferenceException("Settings object not set up for date range - values are null.");
            }
        }

        public ReportGenerationSettings Update(string templateID, int transferTypeID, bool isCSV, string name, string filename, bool addDateToFilename, int frequencyID, int frequencyDayOfWeek, int frequencyDayNumber, int? distributionID, string distroFolder, int? startDateOffset, int? startDateRange, int? duration, int? durationRange)
        {
            this.DTSSuperType = templateID;
            this.ColloquialName = name;
            this.DistributionHandlerID = distributionID;
            this.DistributionFolder = distroFolder;

            this.ExtractAsCSV = isCSV;
            this.ExtractDay = frequencyDayNumber == 0 ? (int?)null : frequencyDayNumber;
            this.ExtractDayOfWeekID = frequencyDayOfWeek == -1 ? (int?)null : frequencyDayOfWeek;
            this.ExtractFrequencyID = frequencyID;
            this.ExtractQueryDurationID = durationRange;
            this.ExtractQueryDurationRangeMultiplier = duration;
            this.ExtractQueryStartDateID = startDateRange;
            this.ExtractQueryStartDateOffset = (startDateOffset > 0) ? 0 - startDateOffset : startDateOffset;

            this.FileName = filename;
            this.RunDateInFilename = addDateToFilename;
            this.TransferTypeID = transferTypeID;

            return this;
        }

        private DateTime GetLastWeeklyRunDate(DateTime triggerDate)
        {
            if (!this.ExtractDayOfWeekID.HasValue) { throw new NullReferenceException("Day of week not provided for Weekly scheduled extract"); }

            DayOfWeek dayOfWeek = (DayOfWeek)ExtractDayOfWeekID.Value;
            while (triggerDate.DayOfWeek != dayOfWeek) { triggerDate = triggerDate.AddDays(-1); }

            return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
        }

        private DateTime GetLastMonthlyRunDate(DateTime triggerDate)
        {
            if ((!this.ExtractDayOfWeekID.HasValue && !this.ExtractDay.HasValue)) { throw new NullReferenceException("Neither run date or run day provided for monthly scheduled extract"); }

            if (this.ExtractDayOfWeekID.HasValue)
            {
                DayOfWeek dayOfWeek = (DayOfWeek)ExtractDayOfWeekID.Value;
                DateTime extractDate = new DateTime(triggerDate.Year, triggerDate.Month, 1);

                while (extractDate.DayOfWeek != dayOfWeek) { extractDate = extractDate.AddDays(1); }
                if (extractDate > triggerDate) { return GetLastMonthlyRunDate(new DateTime(triggerDate.Year, triggerDate.Month, 1).AddDays(-1)); }

                return new DateTime(extractDate.Year, extractDate.Month, extractDate.Day);
            }
            else
            {
                if (ExtractDay.Value == triggerDate.Day)
                    return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
                else if (ExtractDay.Value < triggerDate.Day)
                    return new DateTime(triggerDate.Year, triggerDate.Month, ExtractDay.Value);
                else
                {
                    triggerDate = triggerDate.AddMonths(-1);
                    if (((this.ExtractDay.Value) > DateTime.DaysInMonth(triggerDate.Year, triggerDate.Month)))
                    {
                        this.ExtractDay = DateTime.DaysInMonth(triggerDate.Year, triggerDate.Month);
                    }

                    return new DateTime(triggerDate.Year, triggerDate.Month, this.ExtractDay.Value);
                }

            }
        }

        private DateTime GetLastQuarterlyRunDate(DateTime triggerDate)
        {
            if (!this.ExtractDayOfWeekID.HasValue && !this.ExtractDay.HasValue) { throw new NullReferenceException("Neither run date or run day provided for quarterly scheduled extract"); }

            if (ExtractDayOfWeekID.HasValue)
            {
                DayOfWeek dayOfWeek = (DayOfWeek)ExtractDayOfWeekID.Value;
                DateTime extractDate = triggerDate.GetQuarterStartDate();

                while (extractDate.DayOfWeek != dayOfWeek) { extractDate = extractDate.AddDays(1); }
                if (extractDate > triggerDate) { return GetLastQuarterlyRunDate(triggerDate.GetQuarterStartDate().AddDays(-1)); }

                return new DateTime(extractDate.Year, extractDate.Month, extractDate.Day);
            }
            else
            {
                if ((this.ExtractDay == triggerDate.DayOfQuarter()))
                {
                    return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
                }
                else if ((this.ExtractDay < triggerDate.DayOfQuarter()))
                {
                    DateTime firstDayQtr = triggerDate.GetQuarterStartDate();
                    return firstDayQtr.AddDays(this.ExtractDay.Value - 1);
                }
                else
                {
                    triggerDate = triggerDate.AddMonths(-3);
                    if (((this.ExtractDay.Value) > EasyLinkBusiness.Utilities.DateTimeHelper.DaysInQuarter(triggerDate.Year, triggerDate.Month)))
                    {
                        this.ExtractDay = EasyLinkBusiness.Utilities.DateTimeHelper.DaysInQuarter(triggerDate.Year, triggerDate.Month);
                    }

                    DateTime firstDayQtr = triggerDate.GetQuarterStartDate();
                    return firstDayQtr.AddDays(this.ExtractDay.Value - 1);
                }
            }
        }

        private DateTime GetLastYearlyRunDate(DateTime triggerDate)
        {
            if (!this.ExtractDayOfWeekID.HasValue && !this.ExtractDay.HasValue) { throw new NullReferenceException("Neither run date or run day provided for annual scheduled extract"); }

            if (ExtractDayOfWeekID.HasValue)
            {
                DayOfWeek dayOfWeek = (DayOfWeek)ExtractDayOfWeekID.Value;
                DateTime extractDate = new DateTime(triggerDate.Year, 1, 1);

                while (extractDate.DayOfWeek != dayOfWeek) { extractDate = extractDate.AddDays(1); }
                if (extractDate > triggerDate) { return GetLastYearlyRunDate(new DateTime(triggerDate.Year, 1, 1).AddDays(-1)); }

                return new DateTime(extractDate.Year, extractDate.Month, extractDate.Day);
            }
            else
            {
                if ((this.ExtractDay == triggerDate.DayOfYear))
                {
                    return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
                }
                else if ((this.ExtractDay < triggerDate.DayOfYear))
                {
                    DateTime firstDayYear = new DateTime(triggerDate.Year, 1, 1);
                    return firstDayYear.AddDays(this.ExtractDay.Value - 1);
                }
                else
                {
                    if ((this.ExtractDay.Value > 365)) { this.ExtractDay = 365; }

                    DateTime firstDayYear = new DateTime(triggerDate.Year - 1, 1, 1);
                    return firstDayYear.AddDays(this.ExtractDay.Value - 1);
                }
            }
        }

        private DateTime? GetStartDate(DateTime triggerDate)
        {
            switch (ExtractQueryStartDateType)
            {
                case ExtractDateType.None:
                    return null;
                case ExtractDateType.Day:
                    return GetStartDateDay(triggerDate);
                case ExtractDateType.Week:
                    return GetStartDateWeek(triggerDate);
                case ExtractDateType.Month:
                    return GetStartDateMonth(triggerDate);
                case ExtractDateType.Quarter:
                    return GetStartDateQuarter(triggerDate);
                case ExtractDateType.Year:
                    return GetStartDateYear(triggerDate);
                default:
                    throw new InvalidDataException("Invalid Start Date Type set for scheduled extract");
            }
        }

        private DateTime GetStartDateDay(DateTime triggerDate)
        {
            triggerDate = triggerDate.AddDays(ExtractQueryStartDateOffset.Value);
            return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
        }

        private DateTime GetStartDateWeek(DateTime triggerDate)
        {
            DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            triggerDate = triggerDate.GetPreviousDayOfWeekDate(firstDayOfWeek);
            triggerDate = triggerDate.AddDays(ExtractQueryStartDateOffset.Value * 7);

            return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
        }

        private DateTime GetStartDateMonth(DateTime triggerDate)
        {
            DateTime startDate = new DateTime(triggerDate.Year, triggerDate.Month, 1);
            startDate = startDate.AddMonths(ExtractQueryStartDateOffset.Value);

            return new DateTime(startDate.Year, startDate.Month, startDate.Day);
        }

        private DateTime GetStartDateQuarter(DateTime triggerDate)
        {
            DateTime startDate = triggerDate.GetQuarterStartDate();
            startDate = startDate.AddMonths(ExtractQueryStartDateOffset.Value * 3);

            return new DateTime(startDate.Year, startDate.Month, startDate.Day);
        }

        private DateTime GetStartDateYear(DateTime triggerDate)
        {
            DateTime startDate = new DateTime(triggerDate.Year, 1, 1);
            startDate = startDate.AddYears(ExtractQueryStartDateOffset.Value);

            return new DateTime(startDate.Year, startDate.Month, startDate.Day);
        }

        private DateTime? GetEndDate(DateTime startDate)
        {
            switch (ExtractQueryDuration)
            {
                case ExtractDateType.None:
                    return null;
                case ExtractDateType.Day:
                    return GetEndDateDay(startDate);
                case ExtractDateType.Week:
                    return GetEndDateWeek(startDate);
                case ExtractDateType.Month:
                    return GetEndDateMonth(startDate);
                case ExtractDateType.Quarter:
                    return GetEndDateQuarter(startDate);
                case ExtractDateType.Year:
                    return GetEndDateYear(startDate);
                default:
                    throw new InvalidDataException("Invalid End Date Duration Type set for scheduled extract");
            }
        }

        private DateTime GetEndDateDay(DateTime triggerDate)
        {
            triggerDate = triggerDate.AddDays(ExtractQueryDurationRangeMultiplier.Value);
            return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
        }

        private DateTime GetEndDateWeek(DateTime triggerDate)
        {
            DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;

            triggerDate = triggerDate.GetPreviousDayOfWeekDate(firstDayOfWeek);
            triggerDate = triggerDate.AddDays(ExtractQueryDurationRangeMultiplier.Value * 7);

            return new DateTime(triggerDate.Year, triggerDate.Month, triggerDate.Day);
        }

        private DateTime GetEndDateMonth(DateTime triggerDate)
        {
            DateTime endDate = new DateTime(triggerDate.Year, triggerDate.Month, 1);
            endDate = endDate.AddMonths(ExtractQueryDurationRangeMultiplier.Value);

            return new DateTime(endDate.Year, endDate.Month, endDate.Day);
        }

        private DateTime GetEndDateQuarter(DateTime triggerDate)
        {
            DateTime endDate = triggerDate.GetQuarterStartDate();
            endDate = endDate.AddMonths(ExtractQueryDurationRangeMultiplier.Value * 3);

            return new DateTime(endDate.Year, endDate.Month, endDate.Day);
        }

        private DateTime GetEndDateYear(DateTime triggerDate)
        {
            DateTime endDate = new DateTime(triggerDate.Year, 1, 1);
            endDate = endDate.AddYears(ExtractQueryDurationRangeMultiplier.Value);

            return new DateTime(endDate.Year, endDate.Month, endDate.Day);
        }
    }
}
