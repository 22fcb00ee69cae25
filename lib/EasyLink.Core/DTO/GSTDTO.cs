namespace EasyLink.Core.DTO
{
    public class GSTDTO
    {
        public int CountryID { get; set; }
        public string CountryCode { get; set; }
        public decimal Rate { get; set; }
    }

    public class GSTStateDTO
    {
        public int StateID { get; set; }
        public decimal Rate { get; set; }
    }
}
