namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// A user (Users) in the user administration grid
    /// </summary>
    public class UserListDTO
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public int? ClientID { get; set; }
        public int? VendorID { get; set; }
        public string Company { get; set; }
        public string Title { get; set; }
        public bool? Status { get; set; }
    }
}
