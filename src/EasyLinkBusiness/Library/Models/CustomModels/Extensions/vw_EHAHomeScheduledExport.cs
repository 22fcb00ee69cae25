using System;

namespace EasyLinkBusiness.Models
{
    public class vw_EHAHomeScheduledExport : UOWPatternLib.EntityBase
    {
        public vw_EHAHomeScheduledExport()
        {
        }

        public int ID { get; set; }
        public string Job_No { get; set; }
        public string ExternalJobID { get; set; }
        public int? ClientCompanyID { get; set; }
        public string SiteAddress { get; set; }
        public string SuburbName { get; set; }
        public string PostCode { get; set; }
        public string JobTypeName { get; set; }
        public DateTime? Registered { get; set; }
        public DateTime? AppointmentDate { get; set; }
        public int? AppointmentTimeslotID { get; set; }
        public long? AppointmentWindowStartTicks { get; set; }
        public long? AppointmentWindowEndTicks { get; set; }
        public DateTime? ArrivedTimestamp { get; set; }
        public DateTime? CompletedTimestamp { get; set; }
        public bool? ReportUploaded { get; set; }
        public DateTime? EmailedTimestamp { get; set; }
        public string CallerName { get; set; }
        public string CallerEmail { get; set; }
        public string CallerPhone { get; set; }
        public string CallerMobile { get; set; }
        public string Customerreference { get; set; }
        public string SiteContactName { get; set; }
        public string SiteContactEmail { get; set; }
        public string SiteContactMobile { get; set; }
        public string SiteContactPhone { get; set; }
        public int RescheduleEvents { get; set; }
        public bool? AttendedCompleted { get; set; }
        public int? StatusID { get; set; }
        public string CurrentStatusName { get; set; }
        public DateTime? LostTimestamp { get; set; }
        public int? LostReasonID { get; set; }
        public string LostReason { get; set; }
        public DateTime? FinalisedTimestamp { get; set; }
        public string TimezoneInfoID { get; set; }
        public double? JobAmount { get; set; }
        public decimal? GSTRate { get; set; }
        public decimal? CustomerMarkupRate { get; set; }
        public decimal? CustomerDiscountRate { get; set; }
    }
}
