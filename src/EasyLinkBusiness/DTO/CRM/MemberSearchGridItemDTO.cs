using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberSearchGridItemDTO
    {
        public MemberSearchGridItemDTO()
        {

        }

        public int MemberID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string ClientMemberNumber { get; set; }
        public string TempMemberNumber { get; set; }
        public DateTime? InsertedDate { get; set; }

        public int ID
        {
            get
            {
                return MemberID;
            }
        }

    }
}
