using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class TransferItemsNoContent
    {
        public TransferItemsNoContent()
        {
        }

        public int ID { get; set; }
        public int ClientCompanyID { get; set; }
        public string FileName { get; set; }
        public int? Iteration { get; set; }
        public bool Successful { get; set; }
        public int TypeID { get; set; }
        public int InsertedByID { get; set; }
        public DateTime InsertedDate { get; set; }
        public int ApplicationID { get; set; }
        public int? BinaryItemID { get; set; }
    }
}
