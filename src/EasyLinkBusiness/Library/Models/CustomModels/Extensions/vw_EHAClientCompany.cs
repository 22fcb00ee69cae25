namespace EasyLinkBusiness.Models
{
    public class vw_EHAClientCompany : UOWPatternLib.EntityBase
    {
        public vw_EHAClientCompany()
        {
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public bool Status { get; set; }
    }
}
