using System;
using static EasyLinkGlobals.Enums.Infield;
namespace EasyLinkBusiness.DTO.Job
{
    public class JobInfieldDTO
    {
        private int _JobID;
        private string _Job_No;
        private int? _EasyBuildJobID;
        private int? _JobTypeID;
        private string _JobTypeName;
        private int? _JobTypeGroupID;
        private string _JobTypeGroupName;
        private int? _ClientCompanyID;
        private string _ClientCompanyName;
        private bool _IsMaterialSpend;
        private string _ImportantJobNote;
        private string _Address;
        private string _SuburbName;
        private string _Postcode;
        private string _CallerName;
        private string _SiteContactName;
        private string _SiteContactPhone;
        private string _SiteContactMobile;
        private string _SiteContactEmail;
        private int? _AssignedTechnicianID;
        private string _AssignedTechnicianName;
        private int? _ETA;
        private DateTime? _JobReceivedTimestamp;
        private DateTime? _JobDispatchedTimestamp;
        private DateTime? _JobAcceptedTimetamp;
        private DateTime? _JobEnrouteTimestamp;
        private DateTime? _JobInvestigatedTimestamp;
        private DateTime? _JobArrivedTimestamp;
        private DateTime? _JobCompletedTimestamp;
        private double? _JobAmount;
        private DateTime? _AppointmentDate;
        private long? _StartTicks;
        private long? _EndTicks;
        private ScheduledJobAppointmentDTO _AppointmentDateObj;
        private int? _JobWorkType;
        private string _SOW;
        private string _Inclusions;
        private string _Exclusions;
        private decimal? _CustomerMarkup;
        private decimal? _CustomerDiscount;
        private decimal? _GSTRate;
        private decimal? _LabourRate;
        private decimal _PartsMarkupRate;
        private string _ClientCompanyABN;
        private double? _JobAmountToCustomer;
        private WorkType _InfieldWorkType;
        private string _TimezoneInfoID;
        private bool _HasVariation;

        public JobInfieldDTO()
        {
            AppointmentDateObj = new ScheduledJobAppointmentDTO();
        }

        public int JobID { get => _JobID; set => _JobID = value; }
        public string Job_No { get => _Job_No; set => _Job_No = value; }
        public int? EasyBuildJobID { get => _EasyBuildJobID; set => _EasyBuildJobID = value; }
        public int? JobTypeID { get => _JobTypeID; set => _JobTypeID = value; }
        public string JobTypeName { get => _JobTypeName; set => _JobTypeName = value; }
        public int? JobTypeGroupID { get => _JobTypeGroupID; set => _JobTypeGroupID = value; }
        public string JobTypeGroupName { get => _JobTypeGroupName; set => _JobTypeGroupName = value; }
        public int? ClientCompanyID { get => _ClientCompanyID; set => _ClientCompanyID = value; }
        public string ClientCompanyName { get => _ClientCompanyName; set => _ClientCompanyName = value; }
        public bool IsMaterialSpend { get => _IsMaterialSpend; set => _IsMaterialSpend = value; }
        public string ImportantJobNote { get => _ImportantJobNote; set => _ImportantJobNote = value; }
        public string Address { get => _Address; set => _Address = value; }
        public string SuburbName { get => _SuburbName; set => _SuburbName = value; }
        public string Postcode { get => _Postcode; set => _Postcode = value; }
        public string CallerName { get => _CallerName; set => _CallerName = value; }
        public string SiteContactName { get => _SiteContactName; set => _SiteContactName = value; }
        public string SiteContactPhone { get => _SiteContactPhone; set => _SiteContactPhone = value; }
        public string SiteContactMobile { get => _SiteContactMobile; set => _SiteContactMobile = value; }
        public string SiteContactEmail { get => _SiteContactEmail; set => _SiteContactEmail = value; }
        public int? AssignedTechnicianID { get => _AssignedTechnicianID; set => _AssignedTechnicianID = value; }
        public string AssignedTechnicianName { get => _AssignedTechnicianName; set => _AssignedTechnicianName = value; }
        public int? ETA { get => _ETA; set => _ETA = value; }
        public DateTime? JobReceivedTimestamp { get => _JobReceivedTimestamp; set => _JobReceivedTimestamp = value; }
        public DateTime? JobDispatchedTimestamp { get => _JobDispatchedTimestamp; set => _JobDispatchedTimestamp = value; }
        public DateTime? JobAcceptedTimetamp { get => _JobAcceptedTimetamp; set => _JobAcceptedTimetamp = value; }
        public DateTime? JobEnrouteTimestamp { get => _JobEnrouteTimestamp; set => _JobEnrouteTimestamp = value; }
        public DateTime? JobInvestigatedTimestamp { get => _JobInvestigatedTimestamp; set => _JobInvestigatedTimestamp = value; }
        public DateTime? JobArrivedTimestamp { get => _JobArrivedTimestamp; set => _JobArrivedTimestamp = value; }
        public DateTime? JobCompletedTimestamp { get => _JobCompletedTimestamp; set => _JobCompletedTimestamp = value; }
        public double? JobAmount { get => _JobAmount; set => _JobAmount = value; }
        public string ETA_FormattedTime
        {
            get
            {
                if (JobReceivedTimestamp.HasValue)
                {
                    if (ETA.HasValue)
                        return JobReceivedTimestamp.Value.AddMinutes((double)ETA).ToString("dd/MM/yyyy HH:mm:ss");
                    else
                        return JobReceivedTimestamp.Value.ToString("dd/MM/yyyy HH:mm:ss");
                }
                else { return string.Empty; }
            }
        }
        public DateTime? AppointmentDate { get => _AppointmentDate; set => _AppointmentDate = value; }
        public long? StartTicks { get => _StartTicks; set => _StartTicks = value; }
        public long? EndTicks { get => _EndTicks; set => _EndTicks = value; }
        public ScheduledJobAppointmentDTO AppointmentDateObj { get => _AppointmentDateObj; set => _AppointmentDateObj = value; }
        public int? JobWorkType { get => _JobWorkType; set => _JobWorkType = value; }
        public string SOW { get => _SOW; set => _SOW = value; }
        public string Inclusions { get => _Inclusions; set => _Inclusions = value; }
        public string Exclusions { get => _Exclusions; set => _Exclusions = value; }
        public decimal? CustomerMarkup { get => _CustomerMarkup; set => _CustomerMarkup = value; }
        public decimal? CustomerDiscount { get => _CustomerDiscount; set => _CustomerDiscount = value; }
        public decimal? GSTRate { get => _GSTRate; set => _GSTRate = value; }
        public decimal? LabourRate { get => _LabourRate; set => _LabourRate = value; }
        public decimal PartsMarkupRate { get => _PartsMarkupRate; set => _PartsMarkupRate = value; }
        public string ClientCompanyABN { get => _ClientCompanyABN; set => _ClientCompanyABN = value; }
        public double? JobAmountToCustomer { get => _JobAmountToCustomer; set => _JobAmountToCustomer = value; }
        public WorkType InfieldWorkType { get => _InfieldWorkType; set => _InfieldWorkType = value; }
        public string TimezoneInfoID { get => _TimezoneInfoID; set => _TimezoneInfoID = value; }
        public bool HasVariation { get => _HasVariation; set => _HasVariation = value; }
    }
}
