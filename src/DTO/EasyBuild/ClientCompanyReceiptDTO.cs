namespace EasyLinkBusiness.DTO.EasyBuild
{
    /// <summary>
    /// The client company details printed on a receipt
    /// </summary>
    public class ClientCompanyReceiptDTO
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string ABN { get; set; }
        public int OfficeID { get; set; }
        public string StreetAddress { get; set; }
        public int SuburbID { get; set; }
        public string Suburb { get; set; }
        public string Postcode { get; set; }
        public string State { get; set; }
    }
}
