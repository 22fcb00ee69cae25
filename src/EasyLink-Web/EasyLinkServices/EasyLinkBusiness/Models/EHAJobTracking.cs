using System;
using System.Diagnostics.CodeAnalysis;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAJobTracking : EntityBase
    {
        public System.Int32 ID { get; set; }
        public System.Int32 JobID { get; set; }
        public System.Int32 SuburbID { get; set; }
        public System.Int32 JobTypeID { get; set; }
        public Nullable<int> VendorID { get; set; }
        public System.Int32 JobTrackingTypeID { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public System.Int32 InsertedByID { get; set; }
        public virtual MenuEHAJobTrackingType MenuEHAJobTrackingType { get; set; }
        public virtual MenuEHAJobType MenuEHAJobType { get; set; }
        public virtual Users Users { get; set; }
        public virtual EHAJobView EHAJobView { get; set; }
    }
}
