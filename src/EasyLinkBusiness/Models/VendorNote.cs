using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class VendorNote : EntityBase
    {
        public int ID { get; set; }
        public Nullable<int> VendorID { get; set; }
        public Nullable<int> TypeID { get; set; }
        public string Note { get; set; }
        public Nullable<int> InsertedByID { get; set; }
        public Nullable<System.DateTime> InsertedDate { get; set; }
        public System.Guid rowguid { get; set; }
    
        public virtual Employees Employees { get; set; }
        public virtual VendorCompany VendorCompany { get; set; }
    }
}
