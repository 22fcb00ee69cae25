using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class VendorAvailable: EntityBase
    {
        public int ID { get; set; }
        public int VendorID { get; set; }
        public int CompanyID { get; set; }
        public Nullable<byte> IsAvailable { get; set; }
        public Nullable<decimal> DefaultInHoursPrice { get; set; }
        public Nullable<decimal> DefaultOutHoursPrice { get; set; }
        public Nullable<decimal> DefaultPublicHolidayPrice { get; set; }
        public Nullable<decimal> DefaultInHoursHourlyRate { get; set; }
        public Nullable<decimal> DefaultOutHoursHourlyRate { get; set; }
        public Nullable<decimal> DefaultPublicHolidayHourlyRate { get; set; }
        public Nullable<int> InsertedByID { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public string ExternalID { get; set; }
        public bool AllAreas { get; set; }
    
        public virtual Employees Employees { get; set; }
        public virtual VendorCompany VendorCompany { get; set; }
        public virtual Company Company { get; set; }
    }
}
