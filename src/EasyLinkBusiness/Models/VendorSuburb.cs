using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class VendorSuburb : EntityBase
    {
        public int ID { get; set; }
        public Nullable<int> VendorID { get; set; }
        public Nullable<int> SuburbID { get; set; }
        public Nullable<int> PriorityID { get; set; }
        public Nullable<int> CompanyID { get; set; }
        public Nullable<int> InsertedByID { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
    
        public virtual Employees Employees { get; set; }
        public virtual VendorCompany VendorCompany { get; set; }
        public virtual Company Company { get; set; }
        public virtual MenuCountryStateCitySuburb MenuCountryStateCitySuburb { get; set; }
    }
}
