using System;

namespace EasyLinkBusiness.DTO.JSON
{
    /// <summary>
    /// A client-portal user (ClientCompanyUser) in the client user grid
    /// </summary>
    public class ClientUserDTO
    {
        public int ID { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool Status { get; set; }
        public DateTime DateInvited { get; set; }
        public string InvitedByFirstName { get; set; }
        public string InvitedByLastName { get; set; }
        public int ChannelID { get; set; }
        public string ChannelName { get; set; }
        public bool CanInvite { get; set; }
        public bool NoPaymentGateway { get; set; }
        public bool SuperUser { get; set; }
        public string UserType { get; set; }
    }
}
