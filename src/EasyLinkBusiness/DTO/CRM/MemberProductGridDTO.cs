using System;

namespace EasyLinkBusiness.DTO.CRM
{
    /// <summary>
    /// A member's product (MemberProduct) in the member's product grid
    /// </summary>
    public class MemberProductGridDTO
    {
        public int ID { get; set; }
        public int ClientProductID { get; set; }
        public string ClientProductName { get; set; }
        public int? ClientStatusID { get; set; }
        public string ClientStatusName { get; set; }
        public string Address { get; set; }
        public bool? AcceptProductTC { get; set; }
        public bool? Alert { get; set; }
        public string Cosigner { get; set; }
        public bool CustomExists { get; set; }
        public bool? JOI { get; set; }
        public DateTime? JoinDate { get; set; }
        public DateTime? RenewalDate { get; set; }
        public string Mnemonic { get; set; }
        public string ReferralCode { get; set; }
        public int? ReferralSourceID { get; set; }
        public string ReferralSourceName { get; set; }
        public string Source { get; set; }
        public bool Status { get; set; }
    }
}
