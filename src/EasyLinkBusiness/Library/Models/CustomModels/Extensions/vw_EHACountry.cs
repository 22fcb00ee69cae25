namespace EasyLinkBusiness.Models
{
    public class vw_EHACountry : UOWPatternLib.EntityBase
    {
        public vw_EHACountry()
        {
        }

        public int CountryID { get; set; }
        public string Name { get; set; }
        public bool UseCallingCode { get; set; }
        public string CallingCode { get; set; }
        public string CountryCode { get; set; }
        public decimal GST { get; set; }
    }
}
