using System;

namespace EasyLinkBusiness.Models
{
    public class vw_EHAActiveFeedback : UOWPatternLib.EntityBase
    {
        public vw_EHAActiveFeedback()
        {
        }

        public int ID { get; set; }
        public Nullable<int> ClientCompanyID { get; set; }
        public Nullable<int> VendorID { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public Nullable<int> TypeID { get; set; }
        public Nullable<int> SeverityID { get; set; }
    }
}
