namespace EasyLinkBusiness.DTO.Account
{
    /// <summary>
    /// A user with its API settings (EHAUserAPI), for the API user editor
    /// </summary>
    public class APIUserDTO
    {
        public int UserID { get; set; }
        public string Username { get; set; }
        public string DisplayName { get; set; }
        public int ClientCompanyID { get; set; }
        public bool Status { get; set; }
        public bool IsAPIUser { get; set; }
        public string Description { get; set; }
        public int SessionLength { get; set; }
    }
}
